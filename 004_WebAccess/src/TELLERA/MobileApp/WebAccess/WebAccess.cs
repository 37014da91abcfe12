/*
 * Defines the JSON contract classes that the mobile app exchanges with its web API, serialized
 * with Newtonsoft.Json. Each JsonProperty attribute ties a C# property to a fixed wire key, so
 * renaming a property leaves the JSON unchanged, while editing a PropertyName changes what is sent
 * and matched on read. Properties marked NullValueHandling.Ignore drop their key from the output
 * when null; the rest are written as explicit nulls. Objects link to one another through string
 * ids or lists of AppId wrappers, while AppSensor embeds its alarms and an optional notification.
 * AppSuperUserAuth carries log-in credentials out, and AppAuthToken carries the returned token
 * back.
 */
namespace TELLERA.MobileApp.WebAccess
{
	#region Data
	/// <summary>
	/// Alarm Level object
	/// </summary>
	public class AlarmLevel
	{
		/// <summary>
		/// Level travels as a free string; nothing here limits it to a set of values.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "level")]
		public string Level { get; set; }

		/// <summary>
		/// The wire key is "minutes", not the property name, and the key is left out entirely when
		/// Interval is null, so a missing key reads back as null.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "minutes", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int? Interval { get; set; }

		/// <summary>
		/// Wire key is singular "unit"; omitted from output when null.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "unit", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Units { get; set; }
	}
	#endregion
	#region Contract
	/// <summary>
	/// Alarm object exchanged with the TELLERA Mobile App Web API
	/// </summary>
	public class AppAlarm
	{
		/// <summary>
		/// Ids here and throughout the contract are strings, so the code applies no numeric or GUID
		/// parsing to them.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "id")]
		public string Id { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "sensor_id")]
		public string SensorId { get; set; }

		/// <summary>
		/// DateTime? lets a JSON null or an absent key read as null instead of failing or
		/// defaulting to DateTime.MinValue.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "alarm_raised_at")]
		public System.DateTime? AlarmRaisedAt { get; set; }

		/// <summary>
		/// StringEnumConverter writes the enum member's name as a string instead of its number, so
		/// renaming a member of AlarmType changes the wire value and breaks matching on read.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "alarm_type")]
		[Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
		public AlarmType? AlarmType  { get; set; }

		/// <summary>
		/// Carried as a plain string, not as the AlarmLevel object declared above, despite sharing
		/// its name.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "alarm_level")]
		public string AlarmLevel { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "alarm_reading")]
		public string AlarmReading { get; set; }

		/// <summary>
		/// Nullable with no NullValueHandling, so a missing channel is written as "alarm_channel":
		/// null rather than omitted.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "alarm_channel")]
		public int? AlarmChannel { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "alarm_acknowledged_at")]
		public System.DateTime? AlarmAcknowledgedAt { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "alarm_acknowledged_by")]
		public string AlarmAcknowledgedBy { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "alarm_acknowledged_notes")]
		public string AlarmAcknowledgedNotes { get; set; }

		/// <summary>
		/// The property is AlarmInstructions but the wire key is "alarm_commands".
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "alarm_commands")]
		public string AlarmInstructions { get; set; }

		/// <summary>
		/// Both timestamps are omitted from output when null, so an alarm built without them
		/// serializes without the keys.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "created_at", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.DateTime? CreatedAt { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "deleted_at", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.DateTime? DeletedAt { get; set; }
	}
	/// <summary>
	/// Alarm Note object.
	/// </summary>
	public class AppAlarmNote
	{
		[Newtonsoft.Json.JsonProperty(PropertyName = "note")]
		public string Note { get; set; }

		/// <summary>
		/// Keys in this class use hyphens ("note-by", "note-added-at") rather than the underscores
		/// used elsewhere; they must match the payload exactly.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "note-by")]
		public string NoteBy { get; set; }

		/// <summary>
		/// Wire key "note-added-at" differs from the property name NoteAdded.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "note-added-at")]
		public System.DateTime? NoteAdded { get; set; }
	}
	/// <summary>
	/// Channel data object exchanged with the TELLERA Mobile App Web API
	/// </summary>
	public class AppChannelData
	{
		/// <summary>
		/// Channel key is omitted when null, unlike Value and Units, which are written as null.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "channel", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int? Channel { get; set; }

		/// <summary>
		/// Reading values travel as text, paired with the unit string below rather than as a
		/// number.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "value")]
		public string Value { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "unit")]
		public string Units { get; set; }
	}
	/// <summary>
	/// Group to Sensor object exchanged with the TELLERA Mobile App Web API
	/// </summary>
	public class AppGroupSensor
	{
		/// <summary>
		/// A pure link record: one group id paired with one sensor id, plus optional timestamps.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "group_id")]
		public string GroupId { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "sensor_id")]
		public string SensorId { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "created_at", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.DateTime? CreatedAt { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "deleted_at", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.DateTime? DeletedAt { get; set; }
	}
	/// <summary>
	/// Alarm notification object exhanged with the TELLERA Mobile app Web API
	/// </summary>
	public class AppPushNotification
	{
		/// <summary>
		/// Title and body are plain strings passed through unchanged.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "title")]
		public string Title { get; set; }

		/// <summary>
		/// The property Content maps to the wire key "body".
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "body")]
		public string Content { get; set; }

		/// <summary>
		/// The property SensorId maps to the wire key "guid".
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "guid")]
		public string SensorId { get; set; }

		/// <summary>
		/// Type is a free string here, not an enum with a converter.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "type")]
		public string Type { get; set; }
	}
	/// <summary>
	/// Sensor object exchanged with the TELLERA Mobile App Web API
	/// </summary>
	public class AppSensor
	{
		[Newtonsoft.Json.JsonProperty(PropertyName = "id")]
		public string Id { get; set; }

		/// <summary>
		/// Name is omitted when null, so a sensor can be sent without renaming it.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "name", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Name { get; set; }

		/// <summary>
		/// Serialized by member name through StringEnumConverter; a value not matching a
		/// SensorAlarmState member fails on read.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "state")]
		[Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
		public SensorAlarmState? State { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "last_reading")]
		public System.DateTime? LastReading { get; set; }

		/// <summary>
		/// Channel data is held as one string; AppChannelData is not used by this property.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "channel_data")]
		public string ChannelData { get; set; }

		/// <summary>
		/// Battery and signal strength are nullable floats written as explicit nulls when unknown.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "battery")]
		public float? Battery { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "last_alarm")]
		public System.DateTime? LastAlarm { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "serial_number", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string SerialNumber { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "signal_strength")]
		public float? SignalStrength { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "calibration_due")]
		public System.DateTime? CalibrationDue { get; set; }

		/// <summary>
		/// Nested full AppAlarm objects; with no NullValueHandling a null list is written as
		/// "sensor_alarms": null, and on read Newtonsoft fills the IEnumerable with a List of
		/// AppAlarm.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "sensor_alarms")]
		public System.Collections.Generic.IEnumerable<AppAlarm> Alarms { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "created_at", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.DateTime? CreatedAt { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "updated_at", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.DateTime? UpdatedAt { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "deleted_at", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.DateTime? DeletedAt { get; set; }

		/// <summary>
		/// Embedded notification object, left out of the output when null.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "notification", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public AppPushNotification PushNotification { get; set; }
	}
	/// <summary>
	/// Group object exchanged with the TELLERA Mobile App Web API
	/// </summary>
	[Newtonsoft.Json.JsonObject]
	public class AppGroup
	{
		[Newtonsoft.Json.JsonProperty(PropertyName = "id")]
		public string Id { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "name")]
		public string Name { get; set; }

		/// <summary>
		/// Nullable, so an absent "use_rag" reads as null rather than false.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "use_rag")]
		public bool? UseRag { get; set; }

		/// <summary>
		/// The count_* and rag_* values are separate nullable integers; none of them is derived
		/// from another in this code.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "count_red")]
		public int? CountRed { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "count_amber")]
		public int? CountAmber { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "count_green")]
		public int? CountGreen { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "rag_red")]
		public int? RagRed { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "rag_amber")]
		public int? RagAmber { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "rag_green")]
		public int? RagGreen { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "last_alarm")]
		public System.DateTime? LastAlarm { get; set; }

		/// <summary>
		/// SystemId is omitted when null.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "system_id", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string SystemId { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "created_at", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.DateTime? CreatedAt { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "updated_at", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.DateTime? UpdatedAt { get; set; }

		/// <summary>
		/// Sensors are sent as objects, not bare strings, e.g. two sensors a and b become
		/// [{"id":"a"},{"id":"b"}]; the key is dropped when the list is null.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "sensors", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.IEnumerable<AppId> Sensors { get; set; }
	}
	/// <summary>
	/// Permission object exchanged with the TELLERA Mobile App Web API
	/// </summary>
	[Newtonsoft.Json.JsonObject]
	public class AppPermission
	{
		/// <summary>
		/// The property ServeruserId maps to wire key "id" and is omitted when null.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "id", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string ServeruserId { get; set; }

		/// <summary>
		/// The property EntityId maps to wire key "guid".
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "guid")]
		public string EntityId { get; set; }

		/// <summary>
		/// Wire key is "user_name".
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "user_name")]
		public string Username { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "created_at", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.DateTime? CreatedAt { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "updated_at", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.DateTime? UpdatedAt { get; set; }
	}
	/// <summary>
	/// Identifier object exchanged with the TELLERA Mobile App Web API
	/// </summary>
	public class AppId
	{
		/// <summary>
		/// Wrapper giving a single id its own JSON object, used for the sensor lists in AppGroup
		/// and AppZone.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "id")]
		public string Id { get; set; }
	}
	/// <summary>
	/// Site object exchanged with the TELLERA Mobile App Web API
	/// </summary>
	[Newtonsoft.Json.JsonObject]
	public class AppSite
	{
		[Newtonsoft.Json.JsonProperty(PropertyName = "id")]
		public string Id { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "system_id", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string SystemId { get; set; }

		/// <summary>
		/// No NullValueHandling, so a null parent is written as "parent_site_id": null rather than
		/// omitted.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "parent_site_id")]
		public string ParentSiteId { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "name")]
		public string Name { get; set; }

		/// <summary>
		/// Counts here are nullable, unlike the non-nullable counts in AppSystem.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "count_red")]
		public int? CountRed { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "count_amber")]
		public int? CountAmber { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "count_green")]
		public int? CountGreen { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "last_alarm")]
		public System.DateTime? LastAlarm { get; set; }
	}
	/// <summary>
	/// Zone object exchanged with the TELLERA Mobile App Web API
	/// </summary>
	[Newtonsoft.Json.JsonObject]
	public class AppZone
	{
		/// <summary>
		/// Zones point to their site through SiteId and list sensors through AppId entries.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "id")]
		public string Id { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "site_id")]
		public string SiteId { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "name")]
		public string Name { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "last_alarm")]
		public System.DateTime? LastAlarm { get; set; }

		/// <summary>
		/// Sensors are listed as AppId entries; the key is dropped when the list is null.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "sensors", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.IEnumerable<AppId> Sensors { get; set; }
	}
	/// <summary>
	/// Zone to Sensor object exchanged with the TELLERA Mobile App Web API
	/// </summary>
	public class AppZoneSensor
	{
		/// <summary>
		/// Link record pairing one zone id with one sensor id, with no timestamps.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "zone_id")]
		public string ZoneId { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "sensor_id")]
		public string SensorId { get; set; }
	}
	/// <summary>
	/// User object exchanged with the TELLERA Mobile App Web API; the name is the user's key.
	/// </summary>
	[Newtonsoft.Json.JsonObject]
	public class AppUser
	{
		/// <summary>
		/// Name is always written, even when null.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "name")]
		public string Name { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "system_id", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string SystemId { get; set; }
	}
	/// <summary>
	/// System object exchanged with the TELLERA Mobile App Web API
	/// </summary>
	[Newtonsoft.Json.JsonObject]
	public class AppSystem
	{
		/// <summary>
		/// Id, CompanyName and ShortName are each omitted when null.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "id", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Id { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "company_name", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string CompanyName { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "short_name", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string ShortName { get; set; }

		/// <summary>
		/// Non-nullable, so a missing "is_validated" key reads as false and the value is always
		/// written.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "is_validated")]
		public bool IsValidated { get; set; }

		/// <summary>
		/// The three counts are plain ints, so a missing key reads as 0 and the value is always
		/// written.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "count_green")]
		public int CountGreen { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "count_amber")]
		public int CountAmber { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "count_red")]
		public int CountRed { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "last_alarm")]
		public System.DateTime? LastAlarm { get; set; }
	}
	/// <summary>
	/// Super user log-in sent to the TELLERA Mobile App Web API
	/// </summary>
	public class AppSuperUserAuth
	{
		/// <summary>
		/// The property EMail maps to the lowercase wire key "email".
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "email")]
		public string EMail { get; set; }

		[Newtonsoft.Json.JsonProperty(PropertyName = "password")]
		public string Password { get; set; }
	}
	/// <summary>
	/// Authentication token returned by the TELLERA Mobile App Web API log-in
	/// </summary>
	public class AppAuthToken
	{
		/// <summary>
		/// Filled from the "token" key of the log-in response; stays null if the key is absent.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "token")]
		public string Token { get; set; }

		/// <summary>
		/// The bearer token to send with later requests.
		/// </summary>
		public string GetToken()
		{
			// Returns the Token property unchanged, with no check or transformation.
			return Token;
		}
	}
	#endregion
}
