/*
 * Keeps app groups in step with the middleware. Web-side groups come from the group cache. Each
 * incoming update gets a system-prefixed id and is filled from the stored group state with
 * red/amber/green percentages, a cleaned name and a last alarm time adjusted to the group's time
 * zone. It is then passed to ApplyUpdate together with the group and sensor caches. Deletes first
 * remove the entity's permissions in the middleware and stop if that call fails. The comparer at
 * the end matches group-sensor links by group id and sensor id.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using TELLERA.MobileApp.DataAccess;
using TELLERA.MobileApp.WebAccess;

namespace TELLERA.MobileApp.Logic
{
    public class AppGroupManager : AppSyncableEntityManager<AppGroup>
    {
        private readonly AppGroupCache _appGroupCache;
        private readonly AppSensorCache _appSensorCache;

        public AppGroupManager(IMiddlewareApi middlewareApi, Dictionary<MiddlewareEntity, IEntityCache> caches) : base(middlewareApi)
        {
            Comparer = new AppGroupComparer();
            // The constructor casts both caches from the shared dictionary, so the dictionary must
            // hold these exact cache types under the Group and AppSensor keys.
            _appGroupCache = (AppGroupCache)caches[MiddlewareEntity.Group];
            _appSensorCache = (AppSensorCache)caches[MiddlewareEntity.AppSensor];
        }

        protected override UpdateInfo<AppGroup> FindAppUpdate(AppGroup item, IEnumerable<UpdateInfo<AppGroup>> updates)
        {
            // Matching uses the prefixed id, so the item's Id must already be in the EntityId
            // form.
            return updates.FirstOrDefault(u => u.Content.Id == item.Id);
        }

        protected override AppGroup SetContentId(UpdateInfo<AppGroup> u)
        {
            var group = u.Content;
            group.Id = EntityId(u.SourceId);
            return group;
        }

        protected override async Task<IEnumerable<AppGroup>> GetWebEntities()
        {
            return await _appGroupCache.Get();
        }

        protected override async Task<bool> UpdateEntity(TelleraAppContext db, UpdateInfo<AppGroup> groupUpdate, bool isSync)
        {
            // The id is prefixed before the delete check, so deletes and other updates both target
            // the prefixed id.
            groupUpdate.Content.Id = EntityId(groupUpdate.SourceId);
            if (groupUpdate.UpdateType != UpdateType.Delete)
            {
                // Only non-delete updates parse SourceId, and a non-numeric SourceId throws here.
                var id = int.Parse(groupUpdate.SourceId);
                var groupState = await db.GetGroupState(id);

                if (groupState != null && !string.IsNullOrWhiteSpace(groupState.TimeZone))
                {
                    var timeZoneInfo = TimeZoneInfo.FindSystemTimeZoneById(groupState.TimeZone);
                    // With Red 3, Amber 3 and Green 3 the total is 9, so red and amber each
                    // truncate from 33.3 to 33 and green becomes 34. Green takes up whatever
                    // truncation leaves, so the three values always add up to 100.
                    double total = (groupState.Red ?? 0) + (groupState.Amber ?? 0) + (groupState.Green ?? 0);
                    var red = 0;
                    var amber = 0;
                    if (total > 0)
                    {
                        red = (int) (((groupState.Red ?? 0) / total) * 100);
                        amber = (int) (((groupState.Amber ?? 0) / total) * 100);
                    }
                    // When every count is zero or null, red and amber stay 0 and green becomes
                    // 100.
                    var green = 100 - (red + amber);

                    var ragTotal = groupState.RagTotal ?? 0;
                    var ragRed = 0;
                    var ragAmber = 0;
                    if (ragTotal > 0)
                    {
                        // The float cast avoids integer division. Without it, any partial share
                        // would fall to 0.
                        ragRed = (int) (((float) (groupState.RagRed ?? 0) / ragTotal) * 100);
                        ragAmber = (int) (((float) (groupState.RagAmber ?? 0) / ragTotal) * 100);
                    }

                    var ragGreen = 100 - (ragAmber + ragRed);
                    groupUpdate.Content.CountRed = red;
                    groupUpdate.Content.CountAmber = amber;
                    groupUpdate.Content.CountGreen = green;
                    groupUpdate.Content.RagRed = ragRed;
                    groupUpdate.Content.RagAmber = ragAmber;
                    groupUpdate.Content.RagGreen = ragGreen;
                    groupUpdate.Content.UseRag = groupState.UseRag;
                    groupUpdate.Content.Name = StripEmojis(groupUpdate.Content.Name);
                    groupUpdate.Content.LastAlarm = SetTimeZone(groupState.LastAlarm, timeZoneInfo);
                }
                else
                {
                    // With no stored state or no time zone, the update is marked complete and
                    // reported as a success without being applied.
                    await SetUpdateComplete(db, groupUpdate);
                    return true;
                }
            }
            groupUpdate.Content.SystemId = Middleware.SystemId;
            groupUpdate.TargetId = new[] {groupUpdate.Content.Id};
            var update = true;

            if (groupUpdate.UpdateType == UpdateType.Delete)
            {
                // A false result here leaves update false, so the method returns false and nothing
                // is applied.
                update = await Middleware.DeleteEntityPermissions(groupUpdate.Content.Id);
            }

            if (update)
            {
                return await ApplyUpdate(db, groupUpdate, new IEntityCache[] {_appGroupCache, _appSensorCache });
            }

            return false;
        }

        private string EntityId(string id)
        {
            // A SystemId of 5 and a source id of "12" give "5-G-12".
            return Middleware.SystemId + "-G-" + id;
        }
    }
}

internal class AppGroupSensorComparer : IEqualityComparer<AppGroupSensor>
{
    public bool Equals(AppGroupSensor x, AppGroupSensor y)
    {
        if (ReferenceEquals(x, y)) return true;
        if (y == null) return false;
        if (x == null) return false;
        // Two links are equal when both GroupId and SensorId match. Two nulls are equal through
        // ReferenceEquals.
        return x.GroupId == y.GroupId && x.SensorId == y.SensorId;
    }

    public int GetHashCode(AppGroupSensor groupSensor)
    {
        // The hash is built from the same two fields as Equals, so equal links get equal hashes,
        // and null hashes to 0.
        return groupSensor == null ? 0 : new { groupSensor.SensorId, groupSensor.GroupId }.GetHashCode();
    }
}
