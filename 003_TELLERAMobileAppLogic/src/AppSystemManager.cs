/*
 * Builds one update for the whole system from the database's system state and passes it to
 * ApplyUpdate. The update argument is ignored. Each call creates a fresh update with UpdateId 0
 * that targets the middleware SystemId. Nothing is applied when the database state has no time
 * zone.
 */
using System;
using System.Threading.Tasks;
using Selmetra.Diagnostics;
using TELLERA.MobileApp.DataAccess;
using TELLERA.MobileApp.WebAccess;

namespace TELLERA.MobileApp.Logic
{
    public class AppSystemManager : AppEntityManager<AppSystem>
    {
        public AppSystemManager(IMiddlewareApi middleware)
            : base(middleware)
        {
        }

        public async Task<bool> Update(TelleraAppContext db)
        {
            // Passes null because UpdateEntity builds its own update.
            return await UpdateEntity(db, null);
        }

        protected override async Task<bool> UpdateEntity(TelleraAppContext db, UpdateInfo<AppSystem> update, bool isSync = false)
        {
            UpdateInfo<AppSystem> systemUpdate = new UpdateInfo<AppSystem>();
            SystemState state = await db.GetSystemState();
            string systemTimeZone = state.TimeZone;

            if (string.IsNullOrWhiteSpace(systemTimeZone))
            {
                SelmetraDiagnostics.Error($"System state {systemTimeZone} does not exist.", true);
                return false;
            }

            // Throws TimeZoneNotFoundException if the id is unknown to the host.
            TimeZoneInfo tz = TimeZoneInfo.FindSystemTimeZoneById(systemTimeZone.Trim());
            SelmetraDiagnostics.Information($"Using server time zone: {systemTimeZone}", false);

            systemUpdate.SourceId = Middleware.SystemId;
            systemUpdate.TargetId = new[] { Middleware.SystemId };
            systemUpdate.UpdateId = 0;
            systemUpdate.UpdateType = UpdateType.Update;
            // The counts are nullable; Value throws InvalidOperationException if any of them is
            // null.
            systemUpdate.Content = new AppSystem
            {
                CountAmber = state.Amber.Value,
                CountGreen = state.Green.Value,
                CountRed = state.Red.Value,
                LastAlarm = SetTimeZone(state.LastAlarm, tz),
                IsValidated = state.IsValidated
            };

            return await ApplyUpdate(db, systemUpdate);
        }
    }
}
