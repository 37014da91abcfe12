/*
 * Holds the latest reading and status for a single sensor: name, state text, alarm and capture
 * times, four channel values, time zone, battery, status text, type and an out-of-service flag.
 * Channel, Dp and Units properties come in sets numbered 1 to 4, so reading or writing one channel
 * means touching the three properties with the same number. StringLength and Column attributes set
 * the column lengths and SQL types for a data-annotation mapping. The setters themselves do no
 * checking.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELLERA.MobileApp.DataAccess
{
    public class SensorState
    {
        private int _sensorId;
        private string _name;
        private string _state;
        private DateTime? _lastAlarm;
        private DateTime? _captureTime;
        private float? _channel1;
        private float? _channel2;
        private float? _channel3;
        private float? _channel4;
        private int? _dp1;
        private int? _dp2;
        private int? _dp3;
        private int? _dp4;
        private string _units1;
        private string _units2;
        private string _units3;
        private string _units4;
        private string _timeZone;
        private int? _battery;
        private string _status;
        private int? _sensorType;
        private bool _outOfService;

        public int SensorId
        {
            get
            {
                return _sensorId;
            }
            set
            {
                _sensorId = value;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// StringLength(16) limits State to 16 characters when the object is validated or mapped;
        /// the setter itself accepts text of any length.
        /// </summary>
        [StringLength(16)]
        public string State
        {
            get
            {
                return _state;
            }
            set
            {
                _state = value;
            }
        }

        /// <summary>
        /// LastAlarm and CaptureTime are both nullable datetime2 columns, so a sensor that has
        /// never alarmed or reported keeps null rather than a default date.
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

        [Column(TypeName = "datetime2")]
        public DateTime? CaptureTime
        {
            get
            {
                return _captureTime;
            }
            set
            {
                _captureTime = value;
            }
        }

        /// <summary>
        /// The real column type is a 4-byte floating-point type, which matches C# float, so stored
        /// values are not widened to double.
        /// </summary>
        [Column(TypeName = "real")]
        public float? Channel1
        {
            get
            {
                return _channel1;
            }
            set
            {
                _channel1 = value;
            }
        }

        [Column(TypeName = "real")]
        public float? Channel2
        {
            get
            {
                return _channel2;
            }
            set
            {
                _channel2 = value;
            }
        }

        [Column(TypeName = "real")]
        public float? Channel3
        {
            get
            {
                return _channel3;
            }
            set
            {
                _channel3 = value;
            }
        }

        [Column(TypeName = "real")]
        public float? Channel4
        {
            get
            {
                return _channel4;
            }
            set
            {
                _channel4 = value;
            }
        }

        /// <summary>
        /// Dp1 through Dp4 are nullable ints stored as given, and nothing in this type applies them
        /// to the channel values.
        /// </summary>
        public int? Dp1
        {
            get
            {
                return _dp1;
            }
            set
            {
                _dp1 = value;
            }
        }

        public int? Dp2
        {
            get
            {
                return _dp2;
            }
            set
            {
                _dp2 = value;
            }
        }

        public int? Dp3
        {
            get
            {
                return _dp3;
            }
            set
            {
                _dp3 = value;
            }
        }

        public int? Dp4
        {
            get
            {
                return _dp4;
            }
            set
            {
                _dp4 = value;
            }
        }

        /// <summary>
        /// The four Units strings share the 16-character limit that also applies to State.
        /// </summary>
        [StringLength(16)]
        public string Units1
        {
            get
            {
                return _units1;
            }
            set
            {
                _units1 = value;
            }
        }

        [StringLength(16)]
        public string Units2
        {
            get
            {
                return _units2;
            }
            set
            {
                _units2 = value;
            }
        }

        [StringLength(16)]
        public string Units3
        {
            get
            {
                return _units3;
            }
            set
            {
                _units3 = value;
            }
        }

        [StringLength(16)]
        public string Units4
        {
            get
            {
                return _units4;
            }
            set
            {
                _units4 = value;
            }
        }

        /// <summary>
        /// TimeZone allows up to 64 characters, and nothing here converts CaptureTime or LastAlarm
        /// with it.
        /// </summary>
        [StringLength(64)]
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

        /// <summary>
        /// Battery sets no range, so it accepts null or any int value.
        /// </summary>
        public int? Battery
        {
            get
            {
                return _battery;
            }
            set
            {
                _battery = value;
            }
        }

        /// <summary>
        /// Status allows up to 80 characters and is a separate property from the 16-character
        /// State.
        /// </summary>
        [StringLength(80)]
        public string Status
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
            }
        }

        /// <summary>
        /// SensorType is a raw nullable int, and this type does not define what its values mean.
        /// </summary>
        public int? SensorType
        {
            get
            {
                return _sensorType;
            }
            set
            {
                _sensorType = value;
            }
        }

        /// <summary>
        /// OutOfService is non-nullable, so a sensor whose flag was never set reads false.
        /// </summary>
        public bool OutOfService
        {
            get
            {
                return _outOfService;
            }
            set
            {
                _outOfService = value;
            }
        }
    }
}
