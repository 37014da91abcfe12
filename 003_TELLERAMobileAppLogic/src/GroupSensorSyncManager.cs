/*
 * Builds and applies group-to-sensor links, each identified by a pair of string IDs.
 * GetWebEntities derives the current links from the group cache's per-group sensor lists.
 * SetContentId and UpdateEntity decode an update's SourceId, a serialized two-integer array, into
 * prefixed group and sensor strings. UpdateEntity applies the update only when both IDs are
 * present in the caches that the constructor takes from the shared cache dictionary.
 */
using TELLERA.MobileApp.WebAccess;

using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Selmetra.Diagnostics;
using TELLERA.MobileApp.DataAccess;
using System;
using System.Globalization;

namespace TELLERA.MobileApp.Logic
{
    internal class GroupSensorSyncManager : AppSyncableEntityManager<AppGroupSensor>
    {
        private readonly AppGroupCache _AppGroupCache;
        private readonly AppSensorCache _AppSensorCache;

        public GroupSensorSyncManager(IMiddlewareApi api, Dictionary<MiddlewareEntity, IEntityCache> cacheGroup)
            : base(api)
        {
            Comparer = new AppGroupSensorComparer();
            // A missing key throws KeyNotFoundException, and a cache of another type under either
            // key throws InvalidCastException.
            _AppGroupCache = (AppGroupCache)cacheGroup[MiddlewareEntity.Group];
            _AppSensorCache = (AppSensorCache)cacheGroup[MiddlewareEntity.Sensor];
        }




        protected override UpdateInfo<AppGroupSensor> FindAppUpdate(AppGroupSensor item, IEnumerable<UpdateInfo<AppGroupSensor>> updates)
        {
            // Matches on the whole group and sensor pair; if several updates match, the first one
            // in the sequence wins.
            return updates.FirstOrDefault(u => u.Content.GroupId == item.GroupId &&
                                                 u.Content.SensorId == item.SensorId);
        }
        private string GetSensorIdString(int sensorId)
        {
            // No separator is inserted, so a system ID of "A" and sensor 42 yield "A42".
            return string.Format(CultureInfo.InvariantCulture, "{0}{1}", Middleware.SystemId, sensorId);
        }
        private string GetGroupIdString(int groupId)
        {
            // Uses the same format as the sensor string, so a group and a sensor with the same
            // number get identical strings; only the field they are stored in tells them apart.
            return string.Format(CultureInfo.InvariantCulture, "{0}{1}", Middleware.SystemId, groupId);
        }
        protected override async Task<IEnumerable<AppGroupSensor>> GetWebEntities()
        {
            var groups = await _AppGroupCache.Get();
            // A null cache result is passed on as null rather than an empty list, so a failed load
            // stays distinct from having no links.
            if (groups != null)
            {
                var returnedList = new List<AppGroupSensor>();
                foreach (var group in groups)
                {
                    // Adds one link per sensor listed in a group, so a sensor listed in two groups
                    // produces two links.
                    foreach (var sensorId in group.Sensors)
                    {
                        returnedList.Add(new AppGroupSensor()
                        {
                            GroupId = group.Id,
                            SensorId = sensorId.Id
                        });
                    }
                }
                return returnedList;
            }
            else
            {
                return null;
            }
        }


        /// <summary> Sets AppGroupSensor's IDs from update.SourceId
        /// </summary>
        /// <returns>returns updated groupSensor</returns>
        protected override AppGroupSensor SetContentId(UpdateInfo<AppGroupSensor> update)
        {
            var groupSensor = update.Content;
            var ids = HttpRest.DeSerialize<int[]>(update.SourceId);
            // Expects exactly [groupNumber, sensorNumber]; any other shape leaves the content
            // unchanged.
            if (ids != null && ids.Count() == 2)
            {
                groupSensor.GroupId = GetGroupIdString(ids[0]);
                groupSensor.SensorId = GetSensorIdString(ids[1]);
                return groupSensor;
            }
            return update.Content;
        }


        protected override async Task<bool> UpdateEntity(TelleraAppContext db, UpdateInfo<AppGroupSensor> groupSensorUpdate, bool isSync)
        {
            var ids = HttpRest.DeSerialize<int[]>(groupSensorUpdate.SourceId);
            if (ids != null && ids.Count() == 2)
            {
                var groupSensor = groupSensorUpdate.Content;
                groupSensor.GroupId = GetGroupIdString(ids[0]);
                groupSensor.SensorId = GetSensorIdString(ids[1]);
                // TargetId is set before the delete check, so it is also filled in when a sync
                // delete returns early.
                groupSensorUpdate.TargetId = new string[] { groupSensor.GroupId, groupSensor.SensorId };

                 if(groupSensorUpdate.UpdateType == UpdateType.Delete)
                {
                    // During sync, a delete returns true without checking the caches. Otherwise it
                    // becomes a Full update and goes through the same existence check as other
                    // updates.
                    if (isSync)
                    {
                        return true;
                    }
                    groupSensorUpdate.UpdateType = UpdateType.Full;
                }


                //do check by getting info from cache
                var groups = await _AppGroupCache.Get();
                var sensors = await _AppSensorCache.Get();


                if (groups != null && groups.Any(u => u.Id == groupSensorUpdate.Content.GroupId) && //if group exist
                    sensors != null && sensors.Any(u => u.Id == groupSensorUpdate.Content.SensorId)) //if sensor exist
                {
                    return await ApplyUpdate(db, groupSensorUpdate);
                }
                else
                {
                    // When both caches loaded but the group or sensor is absent, the update is
                    // marked Skip and completed, and true is returned.
                    if (groups != null && sensors != null)
                    {
                        //if everything exist but link broken, we simply skip the syncUpdate and remove entry
                        SelmetraDiagnostics.Warning("Null returned while getting entities from Middleware WebAccess api. SourceId - " + groupSensorUpdate.SourceId, false);
                        groupSensorUpdate.UpdateType = UpdateType.Skip;
                        await SetUpdateComplete(db, groupSensorUpdate);
                        return true;
                    }
                    else
                    {
                        // If both caches are null, only the groups message is logged. Execution
                        // then falls through to return false.
                        string description = groups == null ? "Groups entity Null returned." : "Sensors entity Null returned.";
                        SelmetraDiagnostics.Error("Null returned while getting entities from Middleware WebAccess api. " + description, true);
                    }
                }
            }
            // Also the result when SourceId does not decode to exactly two integers.
            return false;
        }
    }
}
