using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using MiddlewareApiStandIn;
using Newtonsoft.Json.Linq;
using TELLERA.MobileApp.DataAccess;
using TELLERA.MobileApp.Logic;
using TELLERA.MobileApp.WebAccess;
using Xunit;

namespace ProductTests
{
    /// <summary>
    /// The Mobile App Data Service's push of pending AppUpdates rows (003 MiddlewareUpdater.CheckChanges,
    /// with 004's MiddlewareApi and HttpRest set up as 002 does) to the middleware stand-in. After
    /// each request HttpRest writes a log line through SelmetraDiagnostics, whose settings are
    /// hidden strings not in the tree, so a tick that reaches the middleware ends there; these tests
    /// look at what the middleware was sent and at the rows cleared without it.
    /// </summary>
    public class MobileAppPushTests
    {
        private const string SystemId = "SYS";

        [Fact]
        public async Task PendingRowsWithoutContentAreClearedAndTheRunStamped()
        {
            string db = MobileAppStateTests.NewPlant();
            var checkedAt = new DateTime(2024, 6, 1);
            Queue(db, "AppSite", "1", null, updated: checkedAt.AddDays(1), deleted: null, checkedAt: checkedAt);
            Queue(db, "AppGroup", "1", null, updated: null, deleted: checkedAt, checkedAt: null);
            Queue(db, "AppZone", "1", null, updated: checkedAt.AddDays(-1), deleted: null, checkedAt: checkedAt);
            MobileAppStateTests.Exec(db, "INSERT INTO dbo.SystemAppStatus (Enabled, AppId, AppKey, TargetUrl) VALUES (1, 'SYS', 'key', 'http://127.0.0.1:9/middleware/api/')");

            using (var context = new TelleraAppContext(db))
            {
                Assert.True(await Updater("http://127.0.0.1:9/middleware/api/").CheckChanges(context));
            }

            using (var context = new TelleraAppContext(db))
            {
                var rows = context.AppUpdates.OrderBy(u => u.AppUpdateId).ToList();
                // the deleted group's row leaves the queue; the edited site is marked checked now;
                // the zone, checked after its last change, is left alone
                Assert.Equal(new[] { "AppSite", "AppZone" }, rows.Select(r => r.TargetType));
                Assert.True(rows[0].CheckedAt > DateTime.UtcNow.AddMinutes(-5));
                Assert.Equal(checkedAt, rows[1].CheckedAt);
                Assert.True(context.SystemAppStatus.Single().LastUpdate > DateTime.UtcNow.AddMinutes(-5));
            }
        }

        [Fact]
        public async Task NewSiteIsPostedWithSystemPrefixedIdsCountsAndLastAlarmInItsTimeZone()
        {
            string db = MobileAppStateTests.NewPlant();
            Queue(db, "AppSite", "2", "{\"name\":\"Annex\",\"parent_site_id\":\"1\"}", updated: null, deleted: null, checkedAt: null);

            using (var middleware = StartMiddleware())
            using (var context = new TelleraAppContext(db))
            {
                await Record.ExceptionAsync(() => Updater(middleware.BaseUrl).CheckChanges(context));

                var site = middleware.Items("systems/SYS/sites").Single();
                Assert.Equal("SYS_2", (string)site["id"]);
                Assert.Equal("SYS_1", (string)site["parent_site_id"]);
                Assert.Equal(SystemId, (string)site["system_id"]);
                Assert.Equal((1, 0, 0), ((int)site["count_red"], (int)site["count_amber"], (int)site["count_green"]));
                // raised 2024-07-02 00:00 UTC, British Summer Time
                Assert.Equal(new DateTime(2024, 7, 2, 1, 0, 0), (DateTime)site["last_alarm"]);
            }
        }

        [Fact]
        public async Task NewGroupIsPostedWithRedAmberGreenSharesOfSensorsAndOfZones()
        {
            string db = MobileAppStateTests.NewPlant();
            Queue(db, "AppGroup", "1", "{\"name\":\"Cold rooms\"}", updated: null, deleted: null, checkedAt: null);

            using (var middleware = StartMiddleware())
            using (var context = new TelleraAppContext(db))
            {
                await Record.ExceptionAsync(() => Updater(middleware.BaseUrl).CheckChanges(context));

                var group = middleware.Items("systems/SYS/groups").Single();
                Assert.Equal("SYS-G-1", (string)group["id"]);
                // sensors: 2 red, 1 amber, 1 green; zones by their worst sensor: 2 red of 3,
                // shares cut down to whole per cent with green taking the rest
                Assert.Equal((50, 25, 25), ((int)group["count_red"], (int)group["count_amber"], (int)group["count_green"]));
                Assert.Equal((66, 0, 34), ((int)group["rag_red"], (int)group["rag_amber"], (int)group["rag_green"]));
                Assert.True((bool)group["use_rag"]);
                // raised 2024-07-02 00:00 UTC, shown in Tokyo time
                Assert.Equal(new DateTime(2024, 7, 2, 9, 0, 0), (DateTime)group["last_alarm"]);
            }
        }

        /// <summary>
        /// The updater over the middleware client as 002's MiddlewareSyncWorker builds it.
        /// </summary>
        private static MiddlewareUpdater Updater(string targetUrl)
        {
            var rest = new HttpRest(AuthenticationType.Basic)
            {
                Authentication = AuthenticationType.Basic,
                AuthDetail = HttpRest.GetBasicAuthKey(SystemId, "key"),
                ApiVersion = "1.0.0a",
                IsApiVersionDefined = false
            };
            return new MiddlewareUpdater(new MiddlewareApi(SystemId, targetUrl, rest));
        }

        private static MiddlewareStandIn StartMiddleware()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var middleware = new MiddlewareStandIn(port);
            middleware.Start();
            return middleware;
        }

        private static void Queue(string db, string targetType, string sourceId, string content, DateTime? updated, DateTime? deleted, DateTime? checkedAt)
        {
            MobileAppStateTests.Exec(db,
                "INSERT INTO dbo.AppUpdates (SourceId, TargetType, Content, CreatedAt, UpdatedAt, DeletedAt, CheckedAt, Priority) " +
                "VALUES (@source, @type, @content, @created, @updated, @deleted, @checked, 1)",
                MobileAppStateTests.P("@source", sourceId), MobileAppStateTests.P("@type", targetType), MobileAppStateTests.P("@content", content),
                MobileAppStateTests.P("@created", new DateTime(2024, 1, 1)), MobileAppStateTests.P("@updated", updated),
                MobileAppStateTests.P("@deleted", deleted), MobileAppStateTests.P("@checked", checkedAt));
        }
    }
}
