using System;
using TELLERA.MobileApp.DataAccess;
using Xunit;

namespace ProductTests
{
    /// <summary>
    /// The Mobile App Data Service's change queue (001): which kind of change a queued row is,
    /// which decides whether the logic posts, patches or deletes it on the middleware.
    /// </summary>
    public class MobileAppDataAccessTests
    {
        private static readonly DateTime Checked = new DateTime(2024, 3, 1, 12, 0, 0, DateTimeKind.Utc);

        [Theory]
        // Never checked: new to the app, so created (posted), unless already deleted.
        [InlineData(null, null, null, UpdateType.Init)]
        [InlineData(null, null, 1, UpdateType.Delete)]
        // Checked before: deleted after the check wins over created or edited after it.
        [InlineData(0, 1, 1, UpdateType.Delete)]
        [InlineData(0, 1, null, UpdateType.Update)]
        [InlineData(1, null, null, UpdateType.Init)]
        // Nothing newer than the check still counts as an edit.
        [InlineData(-1, -1, null, UpdateType.Update)]
        public void QueuedRowKindFollowsItsTimesAgainstTheLastCheck(int? createdHours, int? updatedHours, int? deletedHours, UpdateType expected)
        {
            bool neverChecked = createdHours == null && updatedHours == null;
            var row = new AppUpdate
            {
                CheckedAt = neverChecked ? (DateTime?)null : Checked,
                CreatedAt = createdHours == null ? (DateTime?)null : Checked.AddHours(createdHours.Value),
                UpdatedAt = updatedHours == null ? (DateTime?)null : Checked.AddHours(updatedHours.Value),
                DeletedAt = deletedHours == null ? (DateTime?)null : Checked.AddHours(deletedHours.Value)
            };

            Assert.Equal(expected, row.UpdateType);
        }
    }
}
