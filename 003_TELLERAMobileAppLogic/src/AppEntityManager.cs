using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using TELLERA.MobileApp.DataAccess;
using TELLERA.MobileApp.WebAccess;
using Selmetra.Diagnostics;

namespace TELLERA.MobileApp.Logic
{
    /// <summary>
    /// base class for all application entity managers. Entitiy managers are responsible for handling the
    /// validation, transmission and persistence of entities through the middleware and local persistence
    /// layer.
    /// </summary>
    /// <typeparam name="T">entity type</typeparam>
    public abstract class AppEntityManager<T> where T : class
    {
        private IMiddlewareApi middleware;

        protected AppEntityManager(IMiddlewareApi middlewareApi)
        {
            Middleware = middlewareApi;
        }

        protected IMiddlewareApi Middleware
        {
            get { return middleware; }
            set { middleware = value; }
        }

        /// <summary>
        /// Main method for applying updates from the cloud middleware.
        /// </summary>
        /// <param name="db">application database</param>
        /// <param name="update">update to apply</param>
        /// <returns>result of operation</returns>
        public async Task<bool> Update(TelleraAppContext db, AppUpdate update)
        {
            //  only apply updates where we have data or if we're using a deletion method that supports null data.
            if (string.IsNullOrWhiteSpace(update.Content) && update.TargetType != "TemperatureSensor" )
            {
                //  edge case occurred where an update was only valid in a certain % of cases, and as such was deleted...
                //  so just mark the update as complete and move on.
                await SetUpdateComplete(db, GetUpdateInfo(update));
                // Empty content is accepted only for TemperatureSensor targets; any other empty
                // update is marked complete without contacting the server.
                return true;
            }

            return await UpdateEntity(db, GetUpdateInfo(update));
        }

        protected abstract Task<bool> UpdateEntity(TelleraAppContext db, UpdateInfo<T> update, bool isSync = false);

        /// <summary>
        /// CheckStart is taken before any server call, so CheckedAt records when processing began,
        /// not when it finished.
        /// </summary>
        protected UpdateInfo<TEntity> GetUpdateInfo<TEntity>(AppUpdate update) where TEntity : class
        {
            //  convert update to a strongly typed update info structure.
            return new UpdateInfo<TEntity>()
            {
                CheckStart = DateTime.UtcNow,
                LastCheckedAt = update.CheckedAt,
                Content = update.Content == null
                    ? null
                    : HttpRest.DeSerialize<TEntity>(update.Content),
                TargetId = update.TargetId == null
                    ? (string[])null
                    : HttpRest.DeSerialize<string[]>(update.TargetId),
                SourceId = update.SourceId,
                UpdateType = update.UpdateType,
                UpdateId = update.AppUpdateId
            };
        }

        protected UpdateInfo<T> GetUpdateInfo(AppUpdate update)
        {
            return GetUpdateInfo<T>(update);
        }

        protected async Task<bool> ApplyUpdate(TelleraAppContext db, UpdateInfo<T> update, params IEntityCache[] caches)
        {
            //  so which type of update is this?
            bool applied;
            switch (update.UpdateType)
            {
                  case UpdateType.Init:
                {
                    //  create update
                    applied = await Create(update.Content);
                    break;
                }
                case UpdateType.Delete:
                {
                    //  deletion
                    applied = await Delete(update.Content);
                    break;
                }
                // Any update type other than Init or Delete is sent as an edit.
                default:
                {
                    //  update
                    applied = await WebUpdate(update.Content);
                    break;
                }
            }

            // Only applied updates are marked complete; a failed update stays queued and unmarked.
            if (applied)
            {
                if (caches != null && caches.Count() > 0)
                {
                    //  update any relevant classes.
                    switch (update.UpdateType)
                    {
                        // Only creations and deletions change which entities exist, so only they
                        // invalidate the caches; edits leave them alone.
                        case UpdateType.Init:
                        case UpdateType.Delete:
                        {
                            foreach (var cache in caches)
                            {
                                cache.InvalidateCache();
                            }
                            break;
                        }
                        default:
                        {
                            break;
                        }
                    }
                }
                await SetUpdateComplete(db, update);
            }
            return applied;
        }

        protected virtual async Task<bool> Create(T content)
        {
            //  Default behaviour is just to post to the update...

            var response = await Middleware.Create(content);

            // NotAcceptable counts as success, so the update is marked complete instead of being
            // left to retry forever.
            if (response.StatusCode == HttpStatusCode.NotAcceptable)
            {
                //  this just means that this entity is already known to the server as valid, and can probably be ignored.                
                SelmetraDiagnostics.Warning("Target entity reported as already existing, proceeding: " + typeof(T).Name);
                return true;
            }

            return response?.Success ?? false;
        }

        public virtual async Task<bool> WebUpdate(T content)
        {
            // Default behaviour is just to post to the update...
            var response = await Middleware.Update(content);

            // NotFound counts as success for edits for the same reason: the entity no longer
            // exists on the server.
            if (response.StatusCode == HttpStatusCode.NotFound)
            {
                //  it has already been deleted from the server so this action is no longer meaningfull.                
                SelmetraDiagnostics.Warning("Target entity reported as missing, proceeding: " + typeof(T).Name);
                return true;
            }

            return response?.Success ?? false;
        }

        protected virtual async Task<bool> Delete(T content)
        {
            // Override this to change behaviour, by default
            //  send this to the server. 
            return await Middleware.Delete(content);
        }

        protected async Task SetUpdateComplete<TEntity>(TelleraAppContext db, UpdateInfo<TEntity> updateInfo)
            where TEntity : class
        {
            // Looks up the queued record by UpdateId; it may already be gone, which is handled
            // below.
            var update = await db.AppUpdates.FindAsync(updateInfo.UpdateId);
            if (update != null)
            {
                // Target ids are written only for creations or when none are stored yet, so ids
                // returned at creation are kept and later edits never overwrite them.
                if (updateInfo.UpdateType == UpdateType.Init || update.TargetId == null)
                {
                    if (updateInfo.TargetId != null)
                    {
                        update.TargetId = HttpRest.Serialize(updateInfo.TargetId);
                    }
                }
                // Completed deletions are removed from the queue instead of being kept; setting
                // CheckedAt afterwards does not stop the removal from being saved.
                if (updateInfo.UpdateType == UpdateType.Delete)
                {
                    //  throw away updates don't need to keep them
                    db.AppUpdates.Remove(update);
                }
                update.CheckedAt = updateInfo.CheckStart;
            }
            // Changes are saved even when no queued record matches the id.
            await db.SaveChangesAsync();
        }

        //  UNIT CONVERSIONS

        protected DateTime? SetTimeZone(DateTime? date, TimeZoneInfo timeZone)
        {
            // A null date gives null rather than a converted value.
            if (!(date != null)) return null;
            // The input is read as UTC and shifted into the given zone.
            return TimeZoneInfo.ConvertTimeFromUtc(date.Value, timeZone);
        }

        protected float ConvertFromUnits(string units, float value)
        {
            switch (units != null ? units.Trim().ToUpperInvariant() : null)
            {
                case "K":
                    {
                        // The input is Celsius, so 20 becomes 293.15 K.
                        value = value + 273.15f;
                        break;
                    }
                // For example, 20 °C becomes 1.8 × 20 + 32 = 68 °F. Null or unknown units leave
                // the value unchanged.
                case "F":
                    {
                        value = 1.8f * value + 32;
                        break;
                    }
            }
            return value;
        }

        /// <summary>
        /// Converts a temperature difference rather than a reading, so there is no offset: a 10 °C
        /// rise is an 18 °F rise. A Kelvin difference equals a Celsius one, so K needs no case.
        /// </summary>
        protected float RelativeConvertFromUnits(string units, float value)
        {
            switch (units != null ? units.Trim().ToUpperInvariant() : null)
            {
                case "F":
                    {
                        value = 1.8f * value;
                        break;
                    }
            }
            return value;
        }
        
        protected AppChannelData GetChannelData(float? value, int? dp, string units, int? channel = null)
        {
            if (value != null)
            {
                //  convert the supplied units
                value = ConvertFromUnits(units, value.Value);
                return new AppChannelData()
                {                    
                    Channel = channel,
                    Value = Math.Round(value.Value, dp ?? 1).ToString(CultureInfo.InvariantCulture),
                    Units = units
                };
            }
            // No value gives no channel data, not an entry with an empty value.
            return null;
        }
    }
}
