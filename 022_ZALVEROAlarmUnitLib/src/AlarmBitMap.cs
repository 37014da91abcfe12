/*
 * Renders a 256×64 black-and-white alarm screen and packs it into 512 unsigned 32-bit words, one
 * bit per pixel. Both screen builders start from BaseAlarmScreen and write the sensor name into
 * the upper half. They then fill the lower half and finish with Uint32EncodedBmp. MainAlarmScreen
 * places icons in fixed slots through AddIcon. AalarmSubScreen draws labels, alarm-type images and
 * readings. An ArgumentException is written to the event log with id 18200.
 */
using ZALVERO.WebLogDatabaseTypes;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Text;

namespace ZALVERO.AlarmUnitLib
{
	class AlarmBitMap
	{
		internal enum ChannelAlarmType
		{
			High,
			Low,
			RateOfChange
		}

		/// <summary>
		/// Creates a white canvas with a one-pixel line across row 32. Rows 0–31 hold the header
		/// and rows 33–63 hold icons or readings.
		/// </summary>
		private static Bitmap BaseAlarmScreen()
		{
			Bitmap tmp = new Bitmap(256, 64);
			using (Graphics g = Graphics.FromImage(tmp))
			{
				SolidBrush blackBrush = new SolidBrush(Color.Black);
				g.TextRenderingHint = TextRenderingHint.SingleBitPerPixel;
				g.Clear(Color.White);
				g.DrawLine(new Pen(blackBrush, 1), new Point(0, 32), new Point(255, 32));
			}
			return tmp;
		}

		/// <summary>
		/// Lays out the lower half as two text rows: parameter at y=33 and channel at y=49. Each
		/// row has an alarm image at x=167 and a reading at x=190.
		/// </summary>
		internal static uint[] AalarmSubScreen(string sensorName, string channel, string parameter, string reading1, string reading2, DBAlarmlogAlarmType channelAlarmType1, DBAlarmlogAlarmType channelAlarmType2)
		{
			Bitmap tmp = BaseAlarmScreen();

			using (Graphics g = Graphics.FromImage(tmp))
			{
				// Both images start as Hi, so an alarm type outside the five switch cases is shown
				// with the Hi image.
				Bitmap imgAlarm1 = new Bitmap(AlarmImages.Hi);
				Bitmap imgAlarm2 = new Bitmap(AlarmImages.Hi);
				SolidBrush blackBrush = new SolidBrush(Color.Black);
				Font channelFont = new Font("Arial", 10);

				Point imageAlarmLoc1 = new Point(167, 34);
				Point imageAlarmLoc2 = new Point(167, 49);

				switch(channelAlarmType1)
				{
					case DBAlarmlogAlarmType.HIGH_HIGH:
					{
						imgAlarm1 = new Bitmap(AlarmImages.HiHi);
						break;
					}
					case DBAlarmlogAlarmType.LOW_LOW:
					{
						imgAlarm1 = new Bitmap(AlarmImages.LoLo);
						break;
					}
					case DBAlarmlogAlarmType.HIGH:
					{
						imgAlarm1 = new Bitmap(AlarmImages.Hi);
						break;
					}
					case DBAlarmlogAlarmType.LOW:
					{
						imgAlarm1 = new Bitmap(AlarmImages.Lo);
						break;
					}
					case DBAlarmlogAlarmType.RATE_OF_CHANGE:
					{
						imgAlarm1 = new Bitmap(AlarmImages.deltaSmall);
						break;
					}
				}

				switch (channelAlarmType2)
				{
					case DBAlarmlogAlarmType.HIGH_HIGH:
					{
						imgAlarm2 = new Bitmap(AlarmImages.HiHi);
						break;
					}
					case DBAlarmlogAlarmType.LOW_LOW:
					{
						imgAlarm2 = new Bitmap(AlarmImages.LoLo);
						break;
					}
					case DBAlarmlogAlarmType.HIGH:
					{
						imgAlarm2 = new Bitmap(AlarmImages.Hi);
						break;
					}
					case DBAlarmlogAlarmType.LOW:
					{
						imgAlarm2 = new Bitmap(AlarmImages.Lo);
						break;
					}
					case DBAlarmlogAlarmType.RATE_OF_CHANGE:
					{
						imgAlarm2 = new Bitmap(AlarmImages.deltaSmall);
						break;
					}
				}
				
				// Single-bit text keeps glyph pixels pure black or white where the renderer honours it.
				g.TextRenderingHint = TextRenderingHint.SingleBitPerPixel;
				g.DrawString(sensorName, channelFont, blackBrush, new Rectangle(0, 0, 254, 31));
				g.DrawString(parameter, channelFont, blackBrush, new Rectangle(0, 33, 167, 15));
				g.DrawString(channel, channelFont, blackBrush, new Rectangle(0, 49, 167, 15));
				g.DrawImage(imgAlarm1, imageAlarmLoc1);
				g.DrawString(reading1, channelFont, blackBrush, new Rectangle(190, 34, 64, 15));

				// The second image and reading are drawn only when reading2 has visible text. A
				// single-alarm screen therefore leaves the right side of the channel row empty.
				if(!string.IsNullOrWhiteSpace(reading2))
				{
					g.DrawImage(imgAlarm2, imageAlarmLoc2);
					g.DrawString(reading2, channelFont, blackBrush, new Rectangle(190, 49, 64, 15));
				}
			}

			return Uint32EncodedBmp(tmp);
		}


		/// <summary>
		/// Reads channelTypes[0] and channelTypes[1], so the array needs at least two entries.
		/// Slots 0 and 1 take channel icons, and slots 3, 4 and 5 take the door, battery and
		/// elapsed icons. This method never fills slot 2. On ArgumentException it returns null
		/// instead of a buffer.
		/// </summary>
		internal static uint[] MainAlarmScreen(string sensorName, SensorDefinitions.ChannelType[] channelTypes, bool doorAlarm, bool batteryAlarm, bool elapsedAlarm)
		{
			try
			{
				Bitmap tmp = BaseAlarmScreen();

				using (Graphics g = Graphics.FromImage(tmp))
				{
					SolidBrush blackBrush = new SolidBrush(Color.Black);
					Font channelFont = new Font("Arial", 10);
					g.TextRenderingHint = TextRenderingHint.SingleBitPerPixel;
					g.DrawString(sensorName, channelFont, blackBrush, new Rectangle(0, 0, 254, 31));
				}

				if (channelTypes[0] != SensorDefinitions.ChannelType.NONE)
				{
					PlaceChannelAlarm(ref tmp, channelTypes[0], 0);
				}

				if (channelTypes[1] != SensorDefinitions.ChannelType.NONE)
				{
					PlaceChannelAlarm(ref tmp, channelTypes[1], 1);
				}

				if (doorAlarm)
				{
					PlaceDoorAlarm(ref tmp);
				}

				if (batteryAlarm)
				{
					PlaceBatteryAlarm(ref tmp);
				}

				if (elapsedAlarm)
				{
					PlaceElapsedAlarm(ref tmp);
				}

				return Uint32EncodedBmp(tmp);
			}
			catch (ArgumentException ex)
			{
				ServiceLogging.CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 18200);
				return null;
			}
		}

		/// <summary>
		/// Packs the image row by row: 64 rows × 8 words of 32 pixels gives 512 words. Word j of
		/// row i covers x = 32j to 32j+31, with the leftmost pixel in bit 31. For example, pixel
		/// (33, 2) lands in word 2·8+1 = 17 at bit 30. If an ArgumentException interrupts the loop,
		/// the words not yet filled stay zero and the buffer is still returned.
		/// </summary>
		private static uint[] Uint32EncodedBmp(Bitmap bmp)
		{
			uint[] bmpBuf = new uint[512];

			try
			{
				for (int i = 0; i < 64; i++)
				{
					for (int j = 0; j < 8; j++)
					{
						int val = 0;

						for (int k = 0; k < 32; k++)
						{
							// A dark pixel (blue component below half) counts as set, so anti-aliased
							// text (libgdiplus ignores SingleBitPerPixel) is sent as well as pure black.
							if (bmp.GetPixel(j * 32 + k, i).B < 128)
							{
								// Bit 31 makes val negative as an int. The cast below keeps the
								// same bit pattern in the uint word.
								val |= (1 << (31 - k));
							}
						}

						bmpBuf[i * 8 + j] = (UInt32)val;
					}
				}
			}
			catch (ArgumentException ex)
			{
				ServiceLogging.CLogIF.WriteEventLogEntry(ex.Message, EventLogEntryType.Error, 18200);
				ServiceLogging.CLogIF.WriteEventLogEntry(ex.StackTrace, EventLogEntryType.Error, 18200);
			}

			return bmpBuf;
		}

		private static void PlaceElapsedAlarm(ref Bitmap bmp)
		{
			AddIcon(ref bmp, new Bitmap(AlarmImages.Elapsed), 5);
		}

		private static void PlaceBatteryAlarm(ref Bitmap bmp)
		{
			AddIcon(ref bmp, new Bitmap(AlarmImages.Battery), 4);
		}

		private static void PlaceDoorAlarm(ref Bitmap bmp)
		{
			AddIcon(ref bmp, new Bitmap(AlarmImages.Door), 3);
		}

		/// <summary>
		/// Picks the icon by channel type. All listed Fahrenheit, Celsius, NTC, PT100 and probe
		/// types share the temperature icon, and the three humidity types share the humidity icon.
		/// Every other type gets the generic icon. channelIndex is used directly as the slot
		/// number.
		/// </summary>
		private static void PlaceChannelAlarm(ref Bitmap bmp, SensorDefinitions.ChannelType channelType, int channelIndex)
		{
			Bitmap tmp;

			switch(channelType)
			{
				case(SensorDefinitions.ChannelType.TEMP_FAHRENHEIT):
				case(SensorDefinitions.ChannelType.TEMP_FAHRENHEIT_EXT):
				case(SensorDefinitions.ChannelType.TEMP_FAHRENHEIT_EXT_UCAL):
				case(SensorDefinitions.ChannelType.NTC_2K_CELSIUS):
				case(SensorDefinitions.ChannelType.PT100_CELSIUS):
				case(SensorDefinitions.ChannelType.TMP_PROBE):
				case(SensorDefinitions.ChannelType.TEMP_CELSIUS):
				case(SensorDefinitions.ChannelType.TEMP_CELSIUS_EXT):
				{
					tmp = new Bitmap(AlarmImages.Temperature);
					break;
				}
				case(SensorDefinitions.ChannelType.HUMIDITY_RH):
				case(SensorDefinitions.ChannelType.HUMIDITY_RH_EXT):
				case(SensorDefinitions.ChannelType.HUMIDITY_RH_EXT_UCAL):
				{
					tmp = new Bitmap(AlarmImages.Humidity);
					break;
				}
				default:
				{
					tmp = new Bitmap(AlarmImages.Generic);
					break;
				}
			}

			AddIcon(ref bmp, tmp, channelIndex);
		}

		/// <summary>
		/// Slot n places the icon's top-left corner at x = 43n+1, y = 33, just below the divider.
		/// For example, slot 3 (door) starts at x=130 and slot 5 (elapsed) at x=216. The icon is
		/// drawn at its own size.
		/// </summary>
		private static void AddIcon(ref Bitmap bmp, Bitmap icon, int imageIndex)
		{
			using (Graphics g = Graphics.FromImage(bmp))
			{
				int x = 43 * imageIndex + 1;
				Point imageLoc = new Point(x, 33);
				g.DrawImage(icon, imageLoc);
			}
		}
	}
}
