namespace ZALVERO.KWhCSVReport
{
	/// <summary>
	/// Sensor type ids (dbo.sensor.idSensorType) that the kWh reports single out.
	/// </summary>
	public enum ESENSORTYPE
	{
		SENSOR_TYPE_TRIPLECT = 58
	}

	/// <summary>
	/// Event log ids written by the kWh reports.
	/// </summary>
	public enum EVENT_ID
	{
		REPORT_EVENT = 37005
	}
}
