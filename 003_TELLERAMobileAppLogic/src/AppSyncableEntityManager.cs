using TELLERA.MobileApp.DataAccess;
using TELLERA.MobileApp.WebAccess;
using Selmetra.Diagnostics;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace TELLERA.MobileApp.Logic
{
    public abstract class AppSyncableEntityManager<T> : AppEntityManager<T> where T : class
    {
        /// <summary>
        /// Must be set by the derived class before SyncEntity or Delete run, since LINQ set
        /// operations use it to match local and server items.
        /// </summary>
        private IEqualityComparer<T> _comparer;

        /// <summary>
        /// Gets the web entities. This method is called during the sync process to retrieve the server side entities.
        /// </summary>
        /// <returns>Task&lt;IEnumerable&lt;T&gt;&gt;.</returns>
        protected abstract Task<IEnumerable<T>> GetWebEntities();

        /// <summary>
        /// Links the app entity to the web entity.
        /// </summary>
        /// <param name="u">The u.</param>
        /// <returns>T.</returns>
        protected abstract T SetContentId(UpdateInfo<T> u);

        /// <summary>
        /// Finds the corresponding app level syncable update
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="updates">The updates.</param>
        /// <returns>UpdateInfo.</returns>
        protected abstract UpdateInfo<T> FindAppUpdate(T item, IEnumerable<UpdateInfo<T>> updates);

        /// <summary>
        /// Syncs the entity with the web.
        /// </summary>
        /// <param name="db">The database.</param>
        /// <returns>Task&lt;System.Boolean&gt;.</returns>
        public async Task<bool> SyncEntity(TelleraAppContext db)
        {
            var updates = await GetAppUpdates(db);
            var items = await GetWebEntities();

            // A null from either side skips the whole sync and returns false; an empty list is not
            // null and still syncs.
            if (updates != null && items != null)
            {
                var appData = new List<T>();

                foreach (var syncableUpdate in updates)
                {
                    // Updates without content take no part in matching, so they cannot protect a
                    // server item from deletion.
                    if (syncableUpdate.Content != null)
                    {
                        // SetContentId must run before the set operations below, since Comparer
                        // matches on the linked content.
                        syncableUpdate.Content = SetContentId(syncableUpdate);
                        appData.Add(syncableUpdate.Content);
                    }
                }

                try
                {
                    // Local items with no server match under Comparer are pushed as creates. The
                    // list is materialized first because UpdateEntity changes state while looping.
                    // Except also drops duplicates, so two local items the comparer treats as
                    // equal yield one create.
                    foreach (var item in appData.Except(items, Comparer).ToList())
                    {
                        var update = FindAppUpdate(item, updates);

                        if (update != null)
                        {
                            update.UpdateType = UpdateType.Create;

                            await UpdateEntity(db, update, true);
                        }
                    }

                    // Items on both sides are matched from the server list, so FindAppUpdate gets
                    // the server instance and must locate the local update through it.
                    foreach (var item in items.Intersect(appData, Comparer).ToList())
                    {
                        var update = FindAppUpdate(item, updates);

                        if (update != null)
                        {
                            update.UpdateType = UpdateType.Update;

                            await UpdateEntity(db, update, true);
                        }
                    }

                    // Server items with no local match are deleted remotely. An empty local queue
                    // therefore deletes every server item of this type.
                    foreach (var item in items.Except(appData, Comparer).ToList())
                    {
                        await Middleware.Delete(item);
                    }

                    return true;
                }
                catch (Exception e)
                {
                    // The entity type is logged so failures from different managers can be told
                    // apart; the exception is then rethrown to the caller.
                    SelmetraDiagnostics.Error("AppSyncableEntityManager Exception: " + typeof(T).FullName + " " + e.Message, true);
                    throw e;
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the app updates.
        /// </summary>
        /// <param name="db">The database.</param>
        /// <returns>Task&lt;IEnumerable&lt;UpdateInfo&lt;T&gt;&gt;&gt;.</returns>
        protected virtual async Task<IEnumerable<UpdateInfo<T>>> GetAppUpdates(TelleraAppContext db)
        {
            // Only non-deleted updates whose TargetType equals the short type name of T are
            // loaded, so two entity types sharing a name would mix.
            var updates = await db.AppUpdates.Where(a => a.TargetType == typeof(T).Name && a.DeletedAt == null).ToListAsync();
            var list = new List<UpdateInfo<T>>();

            foreach (var update in updates)
            {
                list.Add(GetUpdateInfo(update));
            }

            return list;
        }

        /// <summary>
        /// Deletes the entity on the web. Also checks if entity is synced.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <returns>Task&lt;System.Boolean&gt;.</returns>
        protected override async Task<bool> Delete(T content)
        {
            var items = await GetWebEntities();

            // Only content that is present on the server is deleted there; content that never
            // synced counts as deleted and returns true.
            if (items != null && items.Contains(content, Comparer))
            {
                return await base.Delete(content);
            }

            return true;
        }

        /// <summary>
        /// Strips the emojis.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns>System.String.</returns>
        protected string StripEmojis(string text)
        {
            if (text != null)
            {
                // \p{Cs} removes UTF-16 surrogate code units, which drops every character above
                // the basic plane, emoji included, and leaves emoji from the basic plane in place.
                text = Regex.Replace(text, "\\p{Cs}", "");
            }

            return text;
        }

        /// <summary>
        /// Gets or sets the equality comparer.
        /// </summary>
        /// <value>The equality comparer.</value>
        protected IEqualityComparer<T> Comparer { get => _comparer; set => _comparer = value; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AppSyncableEntityManager{T}" /> class.
        /// </summary>
        /// <param name="middlewareApi">The middleware API.</param>
        protected AppSyncableEntityManager(IMiddlewareApi middlewareApi) : base(middlewareApi)
        {
        }
    }
}
