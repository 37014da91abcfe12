/*
 * Tests the CommonDataAccess helpers, each on a fresh database from TestDatabase.NewDatabase. Some
 * tests write through a helper and read the stored row back with plain SqlClient queries. Others
 * seed rows with raw SQL and check what the lookup helpers return.
 */
using System;
using System.Data.SqlClient;
using ZALVERO.WebLogDatabaseTypes;
using Xunit;

namespace ProductTests
{
    /// <summary>053's database helpers against the SQL Server stand-in, through SqlClient.</summary>
    public class WebLogDatabaseTypesTests
    {
        /// <summary>
        /// Opens a new connection for each call and returns the first column of the first row of
        /// the first result set. A batch of bare INSERTs gives no result set, so callers then use
        /// it only for its side effect.
        /// </summary>
        static object Scalar(string cs, string sql)
        {
            using (var c = new SqlConnection(cs))
            using (var cmd = new SqlCommand(sql, c))
            {
                c.Open();
                return cmd.ExecuteScalar();
            }
        }

        [Fact]
        public void ActivityLogEntryIsWrittenAndReadBack()
        {
            // With a separate database per test, identity values and row order don't depend on
            // other tests.
            string cs = TestDatabase.NewDatabase();
            var when = new DateTime(2024, 3, 5, 14, 30, 15);
            // The apostrophes and accented text check that values are stored exactly as given.
            CommonDataAccess.ActivityLogEntry(cs, "Journal d'activité", "Activity 'one'", when, "O'Brien", 3, idSite: 2);
            CommonDataAccess.ActivityLogEntry(cs, "Same", "Same", when.AddMinutes(1), null, -1);

            // Ordering by identity makes the first Read return the row from the first helper call.
            using (var c = new SqlConnection(cs))
            using (var cmd = new SqlCommand("SELECT activityName, activityDateTime, activityBy, idActivityType, idSites, idUser, activityNameLoc FROM dbo.activitylog ORDER BY idActivityLog", c))
            {
                c.Open();
                using (var r = cmd.ExecuteReader())
                {
                    Assert.True(r.Read());
                    Assert.Equal("Activity 'one'", r.GetString(0));
                    Assert.Equal(when, r.GetDateTime(1));
                    Assert.Equal("O'Brien", r.GetString(2));
                    Assert.Equal(3, r.GetInt32(3));
                    Assert.Equal(2, r.GetInt32(4));
                    // The helper never sets idUser, so the column keeps NULL.
                    Assert.True(r.IsDBNull(5));
                    Assert.Equal("Journal d'activité", r.GetString(6));

                    // same localised text: no activityNameLoc; a negative type: NULL; no user: empty text
                    Assert.True(r.Read());
                    Assert.Equal("", r.GetString(2));
                    Assert.True(r.IsDBNull(3));
                    Assert.True(r.IsDBNull(6));
                    // Exactly two rows must exist, one per helper call.
                    Assert.False(r.Read());
                }
            }
        }

        [Fact]
        public void SensorStatusSlotsAreMergedInTheStoredValue()
        {
            string cs = TestDatabase.NewDatabase();
            // SCOPE_IDENTITY returns a decimal, so it is cast to int to get the new row's serial
            // number.
            int sn = Convert.ToInt32(Scalar(cs, "INSERT INTO dbo.sensor (sensorStatus) VALUES (NULL); SELECT CAST(SCOPE_IDENTITY() AS int)"));

            CommonDataAccess.WriteSensorStatus(cs, sn, "BrokenTC", 1);
            // Writing slot 1 into a NULL status gives an empty slot 0 in front of the separator.
            Assert.Equal("<>BrokenTC", Scalar(cs, "SELECT sensorStatus FROM dbo.sensor WHERE sensorSerialNo = " + sn));

            CommonDataAccess.WriteSensorStatus(cs, sn, "Low battery", 0);
            // Writing slot 0 keeps the text already held in slot 1.
            Assert.Equal("Low battery<>BrokenTC", Scalar(cs, "SELECT sensorStatus FROM dbo.sensor WHERE sensorSerialNo = " + sn));
        }

        [Fact]
        public void ControlDeviceLookupsBySerialAndName()
        {
            string cs = TestDatabase.NewDatabase();
            // Stored serials contain spaces. "AB 12 34" still matches "AB1234", and both "CD5" and
            // "C D5" match "CD5".
            Scalar(cs, "INSERT INTO dbo.controldevice (controlDeviceName, controlDeviceSerialNo, idSites) VALUES (N'Ward 7', N'AB 12 34', 4); " +
                       "INSERT INTO dbo.controldevice (controlDeviceName, controlDeviceSerialNo, idSites) VALUES (N'Lab', N'CD5', NULL); " +
                       "INSERT INTO dbo.controldevice (controlDeviceName, controlDeviceSerialNo, idSites) VALUES (N'Lab 2', N'C D5', 1)");

            Assert.Equal("Ward 7", CommonDataAccess.GetDeviceNameFromSerialNo(cs, "AB1234"));
            Assert.Equal("", CommonDataAccess.GetDeviceNameFromSerialNo(cs, "CD5"));   // two devices match
            Assert.Equal(4, CommonDataAccess.GetSiteFromControlDevice(cs, "Ward 7"));
            // A device whose idSites is NULL gives -1, the same as a name with no match.
            Assert.Equal(-1, CommonDataAccess.GetSiteFromControlDevice(cs, "Lab"));
            Assert.Equal(-1, CommonDataAccess.GetSiteFromControlDevice(cs, "Nowhere"));
        }

        [Fact]
        public void EntraSettingsComeFromTheFirstRow()
        {
            string cs = TestDatabase.NewDatabase();
            // With no row in entraSettings, Entra comes back disabled.
            Assert.False(CommonDataAccess.GetEntraSettings(cs).EnableEntra);

            Scalar(cs, "INSERT INTO dbo.entraSettings (enableEntra, tenantId, clientId, clientSecret, fromAddress, BCCAddress) VALUES (1, N'tenant', N'client', NULL, N'alarms@example.org', N'')");
            var s = CommonDataAccess.GetEntraSettings(cs);
            Assert.True(s.EnableEntra);
            Assert.Equal("tenant", s.TenantId);
            Assert.Equal("client", s.ClientId);
            // The NULL clientSecret in the seeded row comes back as an empty string.
            Assert.Equal("", s.ClientSecret);
            Assert.Equal("alarms@example.org", s.FromAddress);
            Assert.Equal("", s.BCCAddress);
        }
    }
}
