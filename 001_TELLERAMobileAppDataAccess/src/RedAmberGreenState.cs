/*
 * Carries red, amber and green counts, separate RagRed, RagAmber and RagTotal figures, a UseRag
 * switch, a last alarm time and a time zone name, as plain properties with no logic between them.
 * GroupState and SystemState derive from this type and each adds one property, so a change here
 * reaches both. The counts are nullable ints, so a count can be absent (null) rather than zero.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELLERA.MobileApp.DataAccess
{
    public class RedAmberGreenState
    {
        private int? _red;
        private int? _amber;
        private int? _green;
        private int? _ragRed;
        private int? _ragAmber;
        private int? _ragTotal;
        /// <summary>
        /// UseRag is a non-nullable bool, so it reads false until set; nothing in this type uses it
        /// to choose between the Red/Amber/Green values and the Rag values.
        /// </summary>
        private bool _useRag;
        private DateTime? _lastAlarm;
        private string _timeZone;

        public int? Red
        {
            get
            {
                return _red;
            }
            set
            {
                _red = value;
            }
        }

        public int? Amber
        {
            get
            {
                return _amber;
            }
            set
            {
                _amber = value;
            }
        }

        public int? Green
        {
            get
            {
                return _green;
            }
            set
            {
                _green = value;
            }
        }

        public int? RagRed
        {
            get
            {
                return _ragRed;
            }
            set
            {
                _ragRed = value;
            }
        }

        public int? RagAmber
        {
            get
            {
                return _ragAmber;
            }
            set
            {
                _ragAmber = value;
            }
        }

        public int? RagTotal
        {
            get
            {
                return _ragTotal;
            }
            set
            {
                _ragTotal = value;
            }
        }

        public bool UseRag
        {
            get
            {
                return _useRag;
            }
            set
            {
                _useRag = value;
            }
        }

        /// <summary>
        /// The datetime2 column type keeps the full DateTime range and precision in SQL Server, and
        /// the nullable type lets a state with no alarm store null.
        /// </summary>
        [Column(TypeName = "datetime2")]
        public DateTime? LastAlarm
        {
            get
            {
                return _lastAlarm;
            }
            set
            {
                _lastAlarm = value;
            }
        }

        /// <summary>
        /// TimeZone is stored as given, and nothing here applies it to LastAlarm.
        /// </summary>
        public string TimeZone
        {
            get
            {
                return _timeZone;
            }
            set
            {
                _timeZone = value;
            }
        }

    }
}
