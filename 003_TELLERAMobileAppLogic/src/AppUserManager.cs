/*
 * Keeps the app's users in step with the middleware. It reads the user list from the system's user
 * endpoint and matches local updates to users by Name. Updates go through the base manager's
 * ApplyUpdate. After a successful add or delete, it also grants or revokes the user's permission
 * on the current system. Edits change only the stored user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TELLERA.MobileApp.DataAccess;
using TELLERA.MobileApp.WebAccess;

namespace TELLERA.MobileApp.Logic
{
    public class AppUserManager : AppSyncableEntityManager<AppUser>
    {
        public AppUserManager(IMiddlewareApi middlewareApi) : base(middlewareApi)
        {
            Comparer = new AppUserComparer();
        }

        protected override UpdateInfo<AppUser> FindAppUpdate(AppUser item, IEnumerable<UpdateInfo<AppUser>> updates)
        {
            // Matches on Name and skips updates with null content. If several updates share a
            // name, the first one wins.
            return updates.FirstOrDefault(u => u.Content != null && u.Content.Name == item.Name);
        }

        protected override AppUser SetContentId(UpdateInfo<AppUser> u)
        {
            return u.Content;
        }

        protected override async Task<IEnumerable<AppUser>> GetWebEntities()
        {
            var endpoint = string.Format(Middleware.UserEndpoint, Middleware.SystemId);
            var list = (await Middleware.GetList<AppUser>(endpoint))?.Content;
            return list;
        }

        protected override async Task<bool> UpdateEntity(TelleraAppContext db, UpdateInfo<AppUser> userUpdate, bool isSync)
        {
            if (userUpdate.Content != null)
            {
                // The user name is the update's target key. SystemId is stamped on the content
                // before ApplyUpdate, so the stored user and the permission below both carry it.
                userUpdate.TargetId = new[] { userUpdate.Content.Name };
                userUpdate.Content.SystemId = Middleware.SystemId;

                var success = await ApplyUpdate(db, userUpdate);

                // The permission call runs only after ApplyUpdate succeeded. Its result replaces
                // success, so a failed middleware call makes the method return false even though
                // the local update was already applied. Update types other than Add and Delete
                // leave success unchanged.
                if (success && userUpdate.UpdateType != UpdateType.Edit)
                {
                    var permissions = new List<AppPermission>
                    {
                        new AppPermission{EntityId = userUpdate.Content.SystemId, Username = userUpdate.Content.Name}
                    };

                    switch (userUpdate.UpdateType)
                    {
                        case UpdateType.Add:
                            success = await Middleware.AddPermissions(permissions);
                            break;

                        case UpdateType.Delete:
                            success = await Middleware.DeletePermissions(permissions);
                            break;
                    }
                }

                return success;
            }

            // An update with null content applies nothing and reports failure.
            return false;
        }
    }
}
