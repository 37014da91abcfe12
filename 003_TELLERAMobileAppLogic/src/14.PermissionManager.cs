/*
 * Builds the full list of user permissions from the local database and sends it to the middleware
 * in one call. Each permission pairs a username with an entity id prefixed by the middleware
 * system id: the bare system id per user, then system-zone, system-site and system-group ids, and
 * system-0-sensor ids for every grid sensor in each permitted zone. The method returns true only
 * when the middleware accepts the list.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

using TELLERA.MobileApp.DataAccess;
using TELLERA.MobileApp.Logic;
using TELLERA.MobileApp.WebAccess;

internal class AppPermissionManager : AppEntityManager<AppPermission>
{
    public AppPermissionManager(IMiddlewareApi middleware)
        : base(middleware)
    {
    }

    internal async Task<bool> UpdateEntityAsync(TelleraAppContext db)
    {
        // Passing null as the update means SetUpdateComplete is skipped, so no update record is
        // marked complete by this refresh.
        return await this.UpdateEntity(db, null);
    }

    protected override async Task<bool> UpdateEntity(TelleraAppContext db, UpdateInfo<AppPermission> update, bool isSync = false)
    {
        var items = await db.GetPermissions();
        var groupPermissions = await db.GetGroupPermissions();

        // Grouping by username yields one system-level entry per user; for example, permission
        // rows for alice, alice and bob give two entries.
        var sitePermissions = items.Select(o => o.Username).GroupBy(o => o).Select(g => new AppPermission()
        {
            EntityId = Middleware.SystemId,
            Username = g.First()
        }).ToList();

        sitePermissions.AddRange(items.Select(o => new AppPermission()
        {
            EntityId = string.Format(CultureInfo.InvariantCulture, "{0}-{1}", Middleware.SystemId, o.ZoneId),
            Username = o.Username
        }).ToList());

        sitePermissions.AddRange(items.Select(o => new AppPermission()
                {
                    EntityId = string.Format(CultureInfo.InvariantCulture, "{0}-{1}", Middleware.SystemId, o.SiteId),
                    Username = o.Username
                }).Distinct().ToList());

        sitePermissions.AddRange(groupPermissions.Select(o => new AppPermission()
        {
            EntityId = string.Format(CultureInfo.InvariantCulture, "{0}-{1}", Middleware.SystemId, o.GroupId),
            Username = o.Username
        }).Distinct().ToList());

        // Sensors are looked up once per permission row, so a zone permitted to two users is
        // queried twice and its sensors added for each user.
        foreach (var z in items)
        {
            var sensors = await db.GetGridSensors(z.ZoneId);
            foreach (var sid in sensors)
            {
                sitePermissions.Add(new AppPermission
                {
                    EntityId = string.Format(CultureInfo.InvariantCulture, "{0}-0-{1}", Middleware.SystemId, sid),
                    Username = z.Username
                });
            }
        }

        if (await Middleware.UpdatePermissions(sitePermissions))
        {
            if (update != null)
            {
                await this.SetUpdateComplete(db, update);
            }

            return true;
        }

        return false;
    }
}
