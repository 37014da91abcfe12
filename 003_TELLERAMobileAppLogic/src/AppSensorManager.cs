/*
 * Turns queued sensor updates into app-ready sensor records and hands them to the base sync
 * manager. ApplyPendingUpdatesAsync loads the open sensor entries from AppUpdates and sends each
 * through UpdateEntity. UpdateEntity reads the sensor's current state and alarms from the
 * database. It fills in channel readings, status-derived values, converted alarm levels and notes,
 * and builds a push notification when new alarms fall inside the check window. The sensor cache
 * decides whether an update is skipped, marked complete or passed to ApplyUpdate along with the
 * sensor, zone and group caches.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using TELLERA.MobileApp.DataAccess;
using TELLERA.MobileApp.WebAccess;
using Selmetra.Diagnostics;

namespace TELLERA.MobileApp.Logic {
  public class AppSensorManager : AppSyncableEntityManager<AppSensor> {
    /// <summary>
    /// Cached lists taken from the shared cache dictionary. The sensor cache is read to filter
    /// updates, and all three caches are handed to ApplyUpdate.
    /// </summary>
    private readonly AppSensorCache AppSensorCache;
    private readonly AppZoneCache AppZoneCache;
    private readonly AppGroupCache AppGroupCache;

    public AppSensorManager(IMiddlewareApi middlewareApi,
        Dictionary<MiddlewareEntity, IEntityCache> caches)
        : base(middlewareApi) {

      // The dictionary must hold Sensor, Group and Zone entries of the matching cache types, or
      // the lookup or cast throws here.
      Comparer = new AppSensorComparer();
      AppSensorCache = (AppSensorCache)caches[MiddlewareEntity.Sensor];
      AppGroupCache = (AppGroupCache)caches[MiddlewareEntity.Group];
      AppZoneCache = (AppZoneCache)caches[MiddlewareEntity.Zone];
    }

    /// <summary>
    /// Applies the pending sensor updates,
    /// stopping after repeated failures
    /// </summary>
    /// <param name="db"></param>
    /// <returns></returns>
    internal async Task<bool> ApplyPendingUpdatesAsync(TelleraAppContext db) {
      // Only non-deleted updates whose TargetType is the AppSensor type name are processed.
      var frequencies = await db.AppUpdates
          .Where(u => u.TargetType == nameof(AppSensor)
          && u.DeletedAt == null).ToListAsync();

      // Counts consecutive failures, since any success resets it. Three in a row stop the run.
      // When every update so far has failed and that equals the list size, the run also stops;
      // with two updates, two failures return false.
      var failures = 0;

      foreach (var u in frequencies) {
        // isSync true makes UpdateEntity start with pushNotification set, so a sync is never
        // dropped as a readings-only change.
        if (await UpdateEntity(db, GetUpdateInfo(u), true)) {
          failures = 0;
          continue;
        }

        failures++;
        SelmetraDiagnostics.Warning("Failed at: " + u.SourceId);

        if (failures > 2 || failures == frequencies.Count()) {
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Updates the App Sensor entity
    /// </summary>
    /// <param name="db"></param>
    /// <param name="sensorUpdate"></param>
    /// <param name="isSync"></param>
    /// <returns></returns>
    protected override async Task<bool> UpdateEntity(
        TelleraAppContext db, UpdateInfo<AppSensor> sensorUpdate, bool isSync = false) {
      // SourceId must be numeric here, and int.Parse throws otherwise.
      var sourceId = int.Parse(sensorUpdate.SourceId);
      // With no state row for the sensor, the update is simply marked complete and counted as a
      // success.
      var channelData = await db.GetSensorState(sourceId);

      if (channelData != null) {
        // The sensor's own time zone wins; the middleware zone is the fallback.
        var timeZone = TimeZoneInfo.FindSystemTimeZoneById(channelData.TimeZone ?? Middleware.TimeZone);
        // The stored state text must match a SensorAlarmState member name, or Enum.Parse throws.
        var state = (SensorAlarmState)Enum.Parse(typeof(SensorAlarmState), channelData.State);
        var data = new List<AppChannelData>();
        var pushNotification = isSync;

        // Each of the four channels is added only when it has a reading, so ChannelData lists just
        // the present channels, or is null when none are.
        if (channelData.Channel1 != null) {
          data.Add(GetChannelData(
              (float)channelData.Channel1,
              channelData.Dp1,
              channelData.Units1,
              channel: 1));
        }

        if (channelData.Channel2 != null) {
          data.Add(GetChannelData(
              (float)channelData.Channel2,
              channelData.Dp2,
              channelData.Units2,
              channel: 2));
        }

        if (channelData.Channel3 != null) {
          data.Add(GetChannelData(
              (float)channelData.Channel3,
              channelData.Dp3,
              channelData.Units3,
              channel: 3));
        }

        if (channelData.Channel4 != null) {
          data.Add(GetChannelData(
              (float)channelData.Channel4,
              channelData.Dp4,
              channelData.Units4,
              channel: 4));
        }

        //Assign DB data
        sensorUpdate.Content.Id = GetContentId(sensorUpdate.SourceId);
        sensorUpdate.Content.ChannelData = data.Count > 0 ? HttpRest.Serialize(data) : null;
        sensorUpdate.Content.Name = StripEmojis(sensorUpdate.Content.Name);
        // Being out of service overrides the parsed state and also empties the alarm list below.
        sensorUpdate.Content.State = channelData.OutOfService ?
            SensorAlarmState.OutOfService : state;
        sensorUpdate.Content.LastReading = SetTimeZone(channelData.CaptureTime, timeZone);
        sensorUpdate.Content.SignalStrength = ParseSignalStrength(channelData.Status);
        sensorUpdate.Content.Battery = ParseBatteryLevel(channelData.Status, channelData.Battery);
        sensorUpdate.Content.LastAlarm = SetTimeZone(channelData.LastAlarm, timeZone);
        sensorUpdate.Content.Alarms = channelData.OutOfService ?
            Enumerable.Empty<AppAlarm>() : await GetAlarms(db, sourceId, channelData.SensorType);

        //If alarms create push notifications
        var newAlarms = sensorUpdate.Content.Alarms
          .Count(u => u.CreatedAt.HasValue
              && (sensorUpdate.LastCheckedAt == null || u.CreatedAt >= sensorUpdate.LastCheckedAt)
              && u.CreatedAt < sensorUpdate.CheckStart);

        if (newAlarms > 0) {
          // The type looks at all alarms, not only the new ones: any non-AllClear alarm makes it
          // "Alarm". The title and text use the plural strings when more than one alarm is new.
          sensorUpdate.Content.PushNotification = new AppPushNotification {
            Type = sensorUpdate.Content.Alarms.Any(u => u.AlarmType != AlarmType.AllClear) ?
                  "Alarm"
                : "All Clear",
            SensorId = sensorUpdate.Content.Id,
            Title = newAlarms > 1 ? LogicStrings.LocalizedText4 : LogicStrings.LocalizedText3,
            Content = string.Format(
                newAlarms > 1 ? LogicStrings.LocalizedText2 : LogicStrings.LocalizedText1,
                channelData.Name)
          };

          pushNotification = true;
        }

        sensorUpdate.TargetId = new[] { sensorUpdate.Content.Id };
        var states = await AppSensorCache.Get();

        // A missing cache returns false, which ApplyPendingUpdatesAsync counts as a failure.
        if (states != null) {
          // Skip updates for sensors that are no longer live in the cache
          if ((sensorUpdate.UpdateType == UpdateType.Modified || sensorUpdate.UpdateType == UpdateType.Added)
              && !states.Any(u => u.Id == sensorUpdate.Content.Id && u.DeletedAt == null)) {
            await SetUpdateComplete(db, sensorUpdate);
            SelmetraDiagnostics.Warning("Update sent already: " + sensorUpdate.Content.Id);
            return true;
          }

          var cached = states.FirstOrDefault(u => u.Id == sensorUpdate.Content.Id);

          // Nothing to send when only readings changed and no notification is due
          if (!pushNotification
              && sensorUpdate.UpdateType == UpdateType.Modified
              && !states.Any(u => u.Id == sensorUpdate.Content.Id
              && (cached.SerialNumber != sensorUpdate.Content.SerialNumber || cached.Name != sensorUpdate.Content.Name))) {

            await SetUpdateComplete(db, sensorUpdate);
            return true;
          }

          // Only updates that pass both filters reach ApplyUpdate, which also receives the zone
          // and group caches.
          return await ApplyUpdate(db, sensorUpdate, new IEntityCache[]{
                  AppSensorCache,
                  AppZoneCache,
                  AppGroupCache});
        } else {
          return false;
        }
      } else {
        await SetUpdateComplete(db, sensorUpdate);
        return true;
      }
    }

    /// <summary>
    /// Finds the update for a given sensor
    /// </summary>
    /// <param name="item"></param>
    /// <param name="updates"></param>
    /// <returns></returns>
    protected override UpdateInfo<AppSensor> FindAppUpdate(AppSensor item, IEnumerable<UpdateInfo<AppSensor>> updates) =>
        updates.FirstOrDefault(u => u.Content.Id == item.Id);

    /// <summary>
    /// Collects all sensors
    /// </summary>
    /// <returns></returns>
    protected override async Task<IEnumerable<AppSensor>> GetWebEntities() =>
        await AppSensorCache.Get();

    /// <summary>
    /// Sets the ID of the sensor in the update
    /// </summary>
    /// <returns></returns>
    protected override AppSensor SetContentId(UpdateInfo<AppSensor> u) {
      // A missing content still yields a sensor carrying the derived Id, so the caller always gets
      // an object.
      if (u.Content != null) {
        var sensor = u.Content;
        sensor.Id = GetContentId(u.SourceId);
        return sensor;
      } else {
        SelmetraDiagnostics.Warning("Content is null!!!: " + u.SourceId);
        return new AppSensor { Id = GetContentId(u.SourceId) };
      }
    }

    /// <summary>
    /// Builds the app ID of a sensor from its source ID
    /// </summary>
    /// <param name="sourceId"></param>
    /// <returns></returns>
    private string GetContentId(string sourceId) {
      // Source "17" becomes SystemId + "_17". GetAlarms builds alarm SensorId values the same way
      // so they match sensor Ids.
      return Middleware.SystemId + "_" + sourceId;
    }

    /// <summary>
    /// Gets a list of alarms for a specific sensor
    /// </summary>
    /// <param name="db"></param>
    /// <param name="sensorId"></param>
    /// <param name="sensorType"></param>
    /// <returns></returns>
    private async Task<IEnumerable<AppAlarm>> GetAlarms(TelleraAppContext db, int sensorId, int? sensorType) {
      // One AppAlarm is built per alarm state row. Each row uses its own time zone, and notes are
      // fetched with a separate query per alarm.
      var alarmsForSensor = new List<AppAlarm>();
      var alarms = await db.GetAlarmState(sensorId);

      foreach (var stateAlarm in alarms) {
        var alarmTimeZone = TimeZoneInfo.FindSystemTimeZoneById(stateAlarm.TimeZone);
        var type = (AlarmType)stateAlarm.AlarmType;
        var channelData = GetChannelData(
            stateAlarm.Data,
            stateAlarm.DecimalPlaces,
            stateAlarm.Units);

        alarmsForSensor.Add(new AppAlarm {
          Id = Middleware.SystemId + "_Alarm_" + stateAlarm.AlarmLogId,
          AlarmRaisedAt = SetTimeZone(stateAlarm.AlarmRaisedAt, alarmTimeZone),
          CreatedAt = stateAlarm.CreatedAt,
          AlarmAcknowledgedAt = SetTimeZone(stateAlarm.AlarmAcknowledgedAt, alarmTimeZone),
          AlarmAcknowledgedBy = stateAlarm.AlarmAcknowledgedBy,
          AlarmAcknowledgedNotes = await GetAlarmNotes(db, stateAlarm.AlarmLogId, alarmTimeZone),
          AlarmInstructions = stateAlarm.AlarmInstructions,
          AlarmChannel = stateAlarm.ChannelNumber,
          AlarmLevel = GetLevel(stateAlarm.Level, type, sensorType, stateAlarm.ChannelType, stateAlarm.Units),
          AlarmReading = channelData != null ? HttpRest.Serialize(new[] { channelData }) : null,
          AlarmType = type,
          SensorId = Middleware.SystemId + "_" + sensorId
        });
      }

      return alarmsForSensor;
    }

    /// <summary>
    /// Reads the battery level from the status text,
    /// falling back to the stored battery value
    /// </summary>
    /// <param name="status"></param>
    /// <param name="battery"></param>
    /// <returns></returns>
    private float? ParseBatteryLevel(string status, int? battery) {
      // Trailing V, v or % characters are trimmed, so a raw value of 3.6V parses as 3.6.
      var rawValue = GetStatusValue(status, "BATTERY_KEY");
      var value = rawValue != null ? rawValue.TrimEnd('V', 'v', '%') : null;

      // A value containing the marker is replaced by a fixed value before parsing.
      if (value != null && value.Contains("BATTERY_MARKER")) {
        value = "BATTERY_MARKER_VALUE";
      }

      if (float.TryParse(value, out var level)) {
        return level;
      }

      // The stored integer battery is used only when the status text gives no parsable number.
      // Null is returned when neither exists.
      return battery.HasValue ? (float?)battery.Value : null;
    }

    /// <summary>
    /// Reads the signal strength from the status text
    /// </summary>
    /// <param name="status"></param>
    /// <returns></returns>
    private float? ParseSignalStrength(string status) {
      // Returns null when the key is absent or its value is not numeric; float.TryParse on null
      // just returns false.
      return float.TryParse(GetStatusValue(status, "SIGNAL_KEY"), out var strength)
          ? strength
          : (float?)null;
    }

    /// <summary>
    /// Gets the value following a key in the status text
    /// </summary>
    /// <param name="status"></param>
    /// <param name="key"></param>
    /// <returns></returns>
    private string GetStatusValue(string status, string key) {
      if (status == null || !status.Contains(key)) {
        return null;
      }

      // The value starts right after the first occurrence of the key.
      var start = status.IndexOf(key) + key.Length;
      var end = status.IndexOf("FIELD_SEPARATOR", start);
      // When no separator follows, IndexOf returns -1 and the value runs to the end of the string.
      var length = end > 0 ? end - start : status.Length - start;

      return status.Substring(start, length);
    }

    /// <summary>
    /// Converts the Level string from the DB for the client
    /// </summary>
    /// <param name="value"></param>
    /// <param name="alarmType"></param>
    /// <param name="sensorType"></param>
    /// <param name="channelType"></param>
    /// <param name="units"></param>
    /// <returns></returns>
    private string GetLevel(string value, AlarmType alarmType, int? sensorType, string channelType, string units) {
      // A level that fails to deserialize to an AlarmLevel makes the method return null.
      var alarmLevel = HttpRest.DeSerialize<AlarmLevel>(value);

      if (alarmLevel != null) {
        switch (alarmType) {
          // All-clear alarms always get "in/out" units; other types use the channel units, or an
          // empty string.
          case AlarmType.AllClear:
            alarmLevel.Units = "in/out";
            break;
          default:
            alarmLevel.Units = units ?? "";
            break;
        }

        // For "TIA" channels the numeric level is replaced by a label: "HVAC" for sensor type 300,
        // otherwise LOW or HIGH depending on the alarm type.
        if (channelType == "TIA") {
          if (sensorType.HasValue && sensorType == 300) {
            alarmLevel.Level = "HVAC";
          } else {
            alarmLevel.Level = (AlarmType.LOW == alarmType) ? "LOW"
                    : "HIGH";
          }
        }
        else if(float.TryParse(alarmLevel.Level, out var result))
        {
          // Baseline levels go through the relative conversion and others through the plain one.
          // Non-numeric levels are left as they are.
          if (alarmType == AlarmType.Baseline)
          {
            alarmLevel.Level = RelativeConvertFromUnits(alarmLevel.Units, result).ToString();
          }
          else
          {
            alarmLevel.Level = ConvertFromUnits(alarmLevel.Units, result).ToString();
          }
        }
      }

      // The client receives a one-element list, or null when there is no level.
      return alarmLevel == null || alarmLevel.Level == null
          ? null
          : HttpRest.Serialize(new List<AlarmLevel> { alarmLevel });
    }

    /// <summary>
    /// Generates a string of notes.
    /// </summary>
    /// <param name="db"></param>
    /// <param name="alarmLogId"></param>
    /// <param name="timeZone"></param>
    /// <returns></returns>
    private async Task<string> GetAlarmNotes(TelleraAppContext db, int alarmLogId, TimeZoneInfo timeZone) {
      // The projection runs as a database query, so the time zone shift is applied in memory
      // afterwards.
      var notes = await db.AlarmNotes.Where(n => n.AlarmLogId == alarmLogId)
          .Select(note => new AppAlarmNote {
            Note = note.Description,
            NoteAdded = note.EntryTime,
            NoteBy = note.NoteBy
          }).ToListAsync();

      foreach (var note in notes) {
        note.NoteAdded = SetTimeZone(note.NoteAdded, timeZone);
      }

      // Null rather than an empty array when the alarm has no notes.
      return notes.Count > 0 ? HttpRest.Serialize(notes) : null;
    }
  }
}
