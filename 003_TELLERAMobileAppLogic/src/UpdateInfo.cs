/*
 * Carries one update record as plain settable properties: a payload of reference type T, two
 * timestamps, an integer id, source and target identifiers, and an UpdateType value, with no
 * validation or logic of its own.
 */
using System;
using TELLERA.MobileApp.DataAccess;

namespace TELLERA.MobileApp.Logic
{
    public class UpdateInfo<T>
        where T : class
    {
        public DateTime CheckStart
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable, so it stays null until a caller assigns it, unlike CheckStart, which defaults
        /// to DateTime.MinValue.
        /// </summary>
        public DateTime? LastCheckedAt
        {
            get;
            set;
        }

        public int UpdateId
        {
            get;
            set;
        }

        /// <summary>
        /// Holds several identifiers; it is not initialized here, so it is null until set.
        /// </summary>
        public string[] TargetId
        {
            get;
            set;
        }

        public string SourceId
        {
            get;
            set;
        }

        public T Content
        {
            get;
            set;
        }

        public UpdateType UpdateType
        {
            get;
            set;
        }
    }
}
