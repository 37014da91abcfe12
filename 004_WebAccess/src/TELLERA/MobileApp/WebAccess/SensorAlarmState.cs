/*
 * Alarm colours a sensor can show, each serialized through EnumMember as its lowercase colour
 * name; OutOfService shares Grey's value, so the two are indistinguishable once stored.
 */
namespace TELLERA.MobileApp.WebAccess
{
    using System.Runtime.Serialization;

    public enum SensorAlarmState
    {
        [EnumMember(Value = "black")]
        Black,

        [EnumMember(Value = "red")]
        Red,

        [EnumMember(Value = "amber")]
        Amber,

        [EnumMember(Value = "green")]
        Green,

        [EnumMember(Value = "grey")]
        Grey,

        /// <summary>
        /// An out-of-service sensor is shown grey.
        /// </summary>
        [EnumMember(Value = "grey")]
        OutOfService = Grey
    }
}
