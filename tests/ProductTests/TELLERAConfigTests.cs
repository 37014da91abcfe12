/*
 * Drives the Windows Forms configuration program from tests, each against a new SQL Server
 * database. Most facts pass the name of a private static body to ConfigDomain.InProgram, which
 * runs that body in a fresh AppDomain and hands it a ConfigDb. A body builds a ConfigUi whose
 * callback fills and answers each modal dialog, runs its window steps on an STA thread by calling
 * private click handlers through reflection, then checks the rows written. Import tests write
 * their input files under a temporary folder that a finally block removes. The ini and
 * address-book tests call the program's classes directly.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using TELLERAConfig;
using Xunit;

namespace ProductTests
{
    /// <summary>
    /// Runs 007's windows on their own STA thread. While the code runs, a WinForms timer on that
    /// thread hands every modal window that opens (dialogs and message boxes) to the test, which
    /// fills it and answers it.
    /// </summary>
    internal sealed class ConfigUi
    {
        /// <summary>
        /// Holds one entry per modal form handed to the callback: its type name, caption and every
        /// nonempty nested control text, joined with bars. Tests print these entries in failure
        /// messages and search them for dialogs that must have opened.
        /// </summary>
        public readonly List<string> Seen = new List<string>();
        /// <summary>
        /// Returns the result to set on a modal form, or null to leave the form open so the
        /// callback can close it itself, for example through a click posted with BeginInvoke.
        /// </summary>
        private readonly Func<Form, DialogResult?> answer;

        public ConfigUi(Func<Form, DialogResult?> answer = null)
        {
            // Without a callback, every modal form is answered OK.
            this.answer = answer ?? (f => DialogResult.OK);
        }

        /// <summary>
        /// Runs body on a new STA thread and waits for it. The timer is created on that thread, so
        /// its Tick fires only while that thread pumps messages: inside a modal ShowDialog or
        /// message box, or in a DoEvents loop. A body that opens no modal form is never
        /// interrupted. An exception thrown in body is caught there and rethrown here, wrapped,
        /// after the thread ends.
        /// </summary>
        public void Run(Action body)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                // Each modal form is offered once. A form left open by a null answer is not
                // offered again on later ticks.
                var handled = new HashSet<Form>();
                var timer = new System.Windows.Forms.Timer { Interval = 150 };
                timer.Tick += (s, e) =>
                {
                    // Takes a copy first, because answering can close a form, and that changes
                    // OpenForms during the loop.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        // Forms opened with Show, such as the main window, are not modal and are
                        // left to the body.
                        if (!f.Modal || handled.Contains(f))
                            continue;
                        handled.Add(f);
                        Seen.Add(f.GetType().Name + "|" + f.Text + "|" + string.Join("|", AllText(f)));
                        DialogResult? r = answer(f);
                        // Setting DialogResult on a modal form closes it and makes its ShowDialog
                        // return that value. A null answer leaves the form as it is.
                        if (r.HasValue)
                            f.DialogResult = r.Value;
                    }
                };
                timer.Start();
                // The catch keeps an exception from escaping the thread, where it would end the
                // test process. The finally stops the timer so no tick fires after body returns.
                try { body(); }
                catch (Exception ex) { error = ex; }
                finally { timer.Stop(); timer.Dispose(); }
            });
            // Windows Forms dialogs such as the file dialogs need a single-threaded apartment, and
            // the state must be set before the thread starts.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // A dialog that no answer closes blocks the thread. After two minutes this assertion
            // fails with the windows seen so far, leaving the thread still running.
            Assert.True(thread.Join(TimeSpan.FromMinutes(2)), "UI thread did not finish; windows seen: " + string.Join(" / ", Seen));
            if (error != null)
                throw new Exception("UI thread failed; windows seen: " + string.Join(" / ", Seen), error);
        }

        /// <summary>
        /// Walks the controls depth first, yielding each child's text before its own children's;
        /// empty texts are skipped.
        /// </summary>
        public static IEnumerable<string> AllText(Control c)
        {
            foreach (Control child in c.Controls)
            {
                if (!string.IsNullOrEmpty(child.Text))
                    yield return child.Text;
                foreach (string s in AllText(child))
                    yield return s;
            }
        }

        /// <summary>
        /// Reads an instance field or property of any visibility. It looks first at the runtime
        /// type and then at each base type, because reflection with NonPublic does not return
        /// private members declared on a base class. At each level a field wins over a property of
        /// the same name. If no level has the member, MissingMemberException is thrown; a value of
        /// another type fails the cast.
        /// </summary>
        public static T Get<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(o);
                PropertyInfo p = t.GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (p != null) return (T)p.GetValue(o);
            }
            throw new MissingMemberException(o.GetType().Name, name);
        }

        public static void Set(object o, string name, object value)
        {
            // Unlike Get, looks only at fields and only on the runtime type. A name not found
            // there gives a null FieldInfo, which throws NullReferenceException.
            o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(o, value);
        }

        public static object Call(object o, string name, params object[] args)
        {
            // Picks the first method with the given name and argument count whose parameters
            // accept every argument; a null argument matches any parameter type. The order among
            // overloads is the order GetMethods returns, so when two overloads both accept the
            // arguments, that order decides which one runs.
            MethodInfo m = o.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(x => x.Name == name && x.GetParameters().Length == args.Length &&
                            x.GetParameters().Select((p, i) => args[i] == null || p.ParameterType.IsInstanceOfType(args[i])).All(b => b));
            try { return m.Invoke(o, args); }
            catch (TargetInvocationException e)
            {
                // Rethrows the handler's own exception with its original stack, so callers such as
                // Assert.Throws see its real type instead of TargetInvocationException.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        public static void Click(object form, string handler)
        {
            // Calls a click handler as the event would, with the form as sender and empty event
            // arguments, on the calling thread.
            Call(form, handler, form, EventArgs.Empty);
        }
    }

    /// <summary>The database of one test on the SQL Server stand-in, with small helpers.</summary>
    internal sealed class ConfigDb
    {
        /// <summary>
        /// Connection string of the test's database. Every query opens and closes its own
        /// connection with it.
        /// </summary>
        public readonly string Connection;
        /// <summary>
        /// Parsed parts of the connection string, used to fill the dialogs with the server, catalog
        /// and login.
        /// </summary>
        public readonly SqlConnectionStringBuilder Builder;

        public ConfigDb(string connection)
        {
            Connection = connection;
            Builder = new SqlConnectionStringBuilder(Connection);
            // Runs a query at once, so a bad connection string or an unreachable database fails
            // when the object is made.
            Scalar("SELECT 1");
        }

        public object Scalar(string sql, params object[] args)
        {
            using (var c = new SqlConnection(Connection))
            using (var cmd = new SqlCommand(sql, c))
            {
                // Arguments become @p0, @p1 and so on in order, so the SQL text refers to them by
                // position; a null argument is sent as DBNull.
                for (int i = 0; i < args.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
                c.Open();
                return cmd.ExecuteScalar();
            }
        }

        public int Count(string table, string where = "1 = 1", params object[] args)
        {
            // The table name and the where clause are pasted into the SQL text, and only args
            // become parameters. The default where clause counts every row.
            return Convert.ToInt32(Scalar("SELECT COUNT(*) FROM dbo." + table + " WHERE " + where, args));
        }

        public int Insert(string sql, params object[] args)
        {
            // Returns the identity of the row the insert made. A table without an identity column
            // yields NULL, which Convert.ToInt32 refuses with an InvalidCastException.
            return Convert.ToInt32(Scalar(sql + "; SELECT CAST(scope_identity() AS int)", args));
        }
    }

    /// <summary>
    /// Runs a test body in an AppDomain named after the program, as its log and data paths are
    /// made from that name.
    /// </summary>
    public sealed class ConfigDomain : MarshalByRefObject
    {
        /// <summary>
        /// Runs inside the new domain through a proxy, since the class derives from
        /// MarshalByRefObject. It finds the named private static body on TELLERAConfigTests, calls
        /// it with a ConfigDb for the connection and returns null on success. A failure inside the
        /// body comes back as the inner exception's full text, so only a string crosses the domain
        /// boundary. A method name that is not found throws NullReferenceException here instead.
        /// </summary>
        public string Run(string method, string connection)
        {
            try
            {
                typeof(TELLERAConfigTests).GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { new ConfigDb(connection) });
                return null;
            }
            catch (TargetInvocationException e)
            {
                return e.InnerException.ToString();
            }
        }

        /// <summary>The port of an archive service the test started, for 018's client settings in the program.</summary>
        public const string ArchivePortKey = "ArchiveServicePort";

        /// <summary>
        /// Creates the domain with the test's base directory as its application base, runs the body
        /// there and unloads the domain even when the body fails. Without a connection string, a
        /// new test database is made.
        /// </summary>
        public static void InProgram(string method, string connection = null, int archivePort = 0)
        {
            var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory };
            AppDomain domain = AppDomain.CreateDomain("TELLERAConfig.exe", null, setup);
            try
            {
                // Stored before the body starts so the body can read it with GetData. It is zero
                // when the test started no service.
                domain.SetData(ArchivePortKey, archivePort);
                var runner = (ConfigDomain)domain.CreateInstanceAndUnwrap(typeof(ConfigDomain).Assembly.FullName, typeof(ConfigDomain).FullName);
                string error = runner.Run(method, connection ?? TestDatabase.NewDatabase());
                // The body's exception text becomes the failure message.
                Assert.True(error == null, error);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }
    }

    /// <summary>
    /// Joins the archive service process collection, so xUnit runs these facts one at a time with
    /// those tests instead of in parallel.
    /// </summary>
    [Collection(ArchiveServiceProcess.Collection)]
    public class TELLERAConfigTests
    {
        /// <summary>Opens the main window and connects it to the database, as its Databases button does.</summary>
        private static CDialogWebLoggerConfig OpenConnected(ConfigDb db)
        {
            var form = new CDialogWebLoggerConfig();
            // Shown without ShowDialog, so the form is not modal and ConfigUi leaves it to the
            // test. The combo boxes are then set as a user would type into them.
            form.Show();
            ConfigUi.Get<ComboBox>(form, "comboBoxSQLServer").Text = db.Builder.DataSource;
            ConfigUi.Get<ComboBox>(form, "comboBoxDatabase").Text = db.Builder.InitialCatalog;
            // The handler runs on the calling thread. Any login dialog it opens is filled by the
            // ConfigUi callback before the call returns.
            ConfigUi.Click(form, "btnDbConnect_Click");
            return form;
        }

        /// <summary>Fills the SQL login dialog the Databases button opens for a server on another machine.</summary>
        private static DialogResult? LoginAnswer(ConfigDb db, Form f)
        {
            // The password and its confirmation are filled with the same value. Every other form
            // gives null, so callers chain further answers with ?? or with their own checks.
            if (f is CDialogLoginDetails)
            {
                ConfigUi.Get<TextBox>(f, "textBoxUsername").Text = db.Builder.UserID;
                ConfigUi.Get<TextBox>(f, "textBoxPassword").Text = db.Builder.Password;
                ConfigUi.Get<TextBox>(f, "textBoxConfirmPss").Text = db.Builder.Password;
                return DialogResult.OK;
            }
            return null;
        }

        /// <summary>Presses Open on a file dialog (its file name is set before it opens).</summary>
        private static DialogResult? FileDialogOpen(Form f)
        {
            // Only forms whose type name is DialogForm are treated as file dialogs.
            if (f.GetType().Name != "DialogForm")
                return null;
            Button open = Descendants(f).OfType<Button>().First(b => b.Text == "Open");
            // The click is posted, so it runs after the ConfigUi tick handler has returned. The
            // null result leaves the closing to the Open button.
            f.BeginInvoke(new Action(() => open.PerformClick()));
            return (DialogResult?)null;
        }

        /// <summary>
        /// Unlike AllText, yields every nested control, with or without text, each parent before
        /// its children.
        /// </summary>
        private static IEnumerable<Control> Descendants(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control d in Descendants(child))
                    yield return d;
            }
        }

        [Fact]
        public void MainWindow_OpensAndConnectsToDatabase()
        {
            ConfigDomain.InProgram(nameof(MainWindowConnects));
        }

        private static void MainWindowConnects(ConfigDb db)
        {
            // Fills the login dialog and answers everything else OK.
            var ui = new ConfigUi(f => LoginAnswer(db, f) ?? DialogResult.OK);
            ui.Run(() =>
            {
                CDialogWebLoggerConfig form = OpenConnected(db);
                string connection = ConfigUi.Get<string>(form, "dbConnection");
                // The program's connection string must name the test database. The failure
                // messages list the windows seen.
                Assert.True(connection.Contains(db.Builder.InitialCatalog), "connection [" + connection + "]; seen " + string.Join(" / ", ui.Seen));
                Assert.True(ConfigUi.Get<Button>(form, "buttonSensorModel").Enabled, "sensor model button; seen " + string.Join(" / ", ui.Seen));
                Assert.True(ConfigUi.Get<ToolStripMenuItem>(form, "hWServicesToolStripMenuItem").Enabled);
                form.Close();
            });
            // Proves that connecting went through the SQL login dialog.
            Assert.Contains(ui.Seen, s => s.StartsWith("CDialogLoginDetails"));
        }

        [Fact]
        public void NewDatabase_CreatesTheDatabaseFromTheSchemaScriptThroughToTheManagementLogin()
        {
            ConfigDomain.InProgram(nameof(NewDatabaseCreates));
        }

        /// <summary>
        /// New Database with a name typed in the database box: the database from the shipped schema
        /// script, its data service row and sensor models, the company of the details dialog, then
        /// the management login of the program's settings with its user in the new database.
        /// </summary>
        private static void NewDatabaseCreates(ConfigDb db)
        {
            // Settings in a second AppDomain are not read from its configuration file under Mono: the shipped ones are set here.
            var settings = (System.Configuration.ApplicationSettingsBase)typeof(CDialogWebLoggerConfig).Assembly.GetType("TELLERAConfig.Properties.Settings").GetProperty("Default").GetValue(null);
            // Copies each setting's value, by its name, from the program's configuration file into
            // Settings.Default.
            foreach (XElement setting in XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TELLERAConfig.exe.config")).Descendants("setting"))
                settings[(string)setting.Attribute("name")] = (string)setting.Element("value");
            // A second database on the same server, named from the test database with a suffix.
            string name = db.Builder.InitialCatalog + "_new";
            var messages = new List<string>();
            var ui = new ConfigUi(f =>
            {
                DialogResult? login = LoginAnswer(db, f);
                if (login.HasValue) return login;
                if (f is CDialogCompanyDetails)
                {
                    // The dialog is filled and accepted through a posted call, so the accept
                    // handler, which may open further dialogs, runs after this tick handler
                    // returns instead of inside it. The null answer leaves the dialog to close
                    // itself.
                    f.BeginInvoke(new Action(() =>
                    {
                        ConfigUi.Get<TextBox>(f, "textBoxCompany").Text = "Acme";
                        ConfigUi.Get<TextBox>(f, "textBoxSiteName").Text = "Main Lab";
                        ConfigUi.Get<ComboBox>(f, "comboBoxTimeZone").SelectedIndex = 0;
                        ConfigUi.Click(f, "buttonAccept_Click");
                    }));
                    return null;
                }
                // Message boxes are recorded with their caption and text, then answered OK like
                // every other form.
                if (f.GetType().Name.Contains("MessageBox"))
                    messages.Add(f.Text + ": " + MessageBoxes.MessageText(f));
                return DialogResult.OK;
            });
            ui.Run(() =>
            {
                CDialogWebLoggerConfig form = OpenConnected(db);
                ConfigUi.Get<ComboBox>(form, "comboBoxDatabase").Text = name;
                // Creates the database named in the box. The whole chain of dialogs opens and is
                // answered inside this one call.
                ConfigUi.Click(form, "buttonNewDB_Click");
                form.Close();
            });
            // Exactly one message box is expected, and it must be the success message.
            Assert.True(messages.Count == 1 && messages[0].EndsWith("Database created successfully."), string.Join(" / ", messages));
            // Connecting to the new database also proves that it exists, since ConfigDb runs a
            // query when it is constructed.
            var created = new ConfigDb(new SqlConnectionStringBuilder(db.Connection) { InitialCatalog = name }.ConnectionString);
            Assert.Equal(1, created.Count("dbloggerservice"));
            Assert.True(created.Count("sensormodel") > 0);
            // The company and site typed into the details dialog must be stored together.
            Assert.Equal(1, created.Count("sites", "siteName = 'Main Lab' AND idCompany = (SELECT idCompany FROM dbo.company WHERE companyName = 'Acme')"));
            // The management login must exist on the server, and its user must hold the
            // db_datawriter role in the new database.
            Assert.Equal(1, Convert.ToInt32(created.Scalar("SELECT COUNT(*) FROM sys.server_principals WHERE name = 'Management'")));
            Assert.Equal(1, Convert.ToInt32(created.Scalar("SELECT COUNT(*) FROM sys.database_role_members M JOIN sys.database_principals R ON M.role_principal_id = R.principal_id " +
                "JOIN sys.database_principals U ON M.member_principal_id = U.principal_id WHERE U.name = 'Management' AND R.name = 'db_datawriter'")));
        }

        [Fact]
        public void NewDatabaseScript_RunsTheStatementsAfterItsLastGo()
        {
            ConfigDomain.InProgram(nameof(ScriptRunsItsLastBatch));
        }

        /// <summary>A schema script, as New Database runs it, whose last statements have no GO line after them.</summary>
        private static void ScriptRunsItsLastBatch(ConfigDb db)
        {
            // A uniquely named temporary script, deleted in the finally block.
            string script = Path.Combine(Path.GetTempPath(), "schema_" + Guid.NewGuid().ToString("N") + ".sql");
            // Two batches split by a GO line. The second creates a table and fills it, with no GO
            // after it.
            File.WriteAllText(script, "CREATE TABLE dbo.firstBatch (id int)\r\nGO\r\nCREATE TABLE dbo.lastBatch (id int)\r\nINSERT INTO dbo.lastBatch (id) VALUES (1)\r\n");
            try
            {
                // The script runner is a private static method. It is found by its type and method
                // names and called with the connection string and the script path.
                MethodInfo run = typeof(CDialogWebLoggerConfig).Assembly.GetType("DBIniFunctions.CDBIniFunctions").GetMethod("RunScriptFile", BindingFlags.Static | BindingFlags.NonPublic);
                Assert.True((bool)run.Invoke(null, new object[] { db.Connection, script }));
                // Counting rows needs the table to exist. The first batch must have run and
                // inserted nothing, and the last batch must have created its table and inserted
                // its one row.
                Assert.Equal(0, db.Count("firstBatch"));
                Assert.Equal(1, db.Count("lastBatch"));
            }
            finally
            {
                File.Delete(script);
            }
        }

        [Fact]
        public void HardwareServices_AddAndEditStoreTheServiceRow()
        {
            ConfigDomain.InProgram(nameof(HardwareServicesAddEdit));
        }

        private static void HardwareServicesAddEdit(ConfigDb db)
        {
            // The data service row that the new hardware service is expected to be linked to.
            int loggerId = db.Insert("INSERT INTO dbo.dbloggerservice (dbLoggerPortName, dbLoggerPortNo) VALUES ('Service Port', 4000)");
            string name = "GPRS main";
            // The callback reads name each time the dialog opens, so changing it between Add and
            // Edit fills each dialog with its own text.
            var ui = new ConfigUi(f =>
            {
                if (f is CDialogAddEditHWService)
                {
                    ConfigUi.Get<TextBox>(f, "textBoxName").Text = name;
                    ConfigUi.Get<CheckBox>(f, "checkBoxAcceptLegacy").Checked = true;
                    // Add/Edit is clicked through a posted call so it runs after the tick handler;
                    // the dialog then closes itself.
                    f.BeginInvoke(new Action(() => ConfigUi.Click(f, "buttonAddEdit_Click")));
                    return null;
                }
                return DialogResult.OK;
            });
            ui.Run(() =>
            {
                var list = new CDialogHWservices(db.Connection);
                list.Show();
                // Returns only after the add dialog has been answered and closed, so the row can
                // be checked straight away.
                ConfigUi.Click(list, "buttonNew_Click");
                Assert.True(db.Count("hardwareservices", "hardwareServiceName = @p0 AND idDbLoggerService = @p1", "GPRS main", loggerId) == 1, db.Count("hardwareservices") + " rows; " + string.Join(" / ", ui.Seen));

                name = "GPRS renamed";
                // Edit must rename the row in place instead of adding a second row, and the list
                // box must show only the new name.
                ConfigUi.Click(list, "buttonEdit_Click");
                Assert.Equal(1, db.Count("hardwareservices"));
                Assert.Equal("GPRS renamed", db.Scalar("SELECT hardwareServiceName FROM dbo.hardwareservices"));
                Assert.Equal(new[] { "GPRS renamed" }, ConfigUi.Get<ListBox>(list, "listBoxServices").Items.Cast<string>());
                list.Close();
            });
        }

        [Fact]
        public void NewSite_StoresTheSiteOfTheCompany()
        {
            ConfigDomain.InProgram(nameof(NewSiteStores));
        }

        private static void NewSiteStores(ConfigDb db)
        {
            int company = db.Insert("INSERT INTO dbo.company (companyName) VALUES ('Acme')");
            // Default answers: any modal form opened by the accept step gets OK.
            new ConfigUi().Run(() =>
            {
                // The dialog is shown modeless and filled directly. Its accept handler must set
                // its own DialogResult to OK.
                var dlg = new CDialogNewSite(db.Connection);
                dlg.Show();
                ConfigUi.Get<TextBox>(dlg, "textBoxSiteName").Text = "North Store";
                ConfigUi.Get<TextBox>(dlg, "textBoxPostcode").Text = "AB1 2CD";
                ConfigUi.Get<ComboBox>(dlg, "comboBoxCompany").Text = "Acme";
                ConfigUi.Get<ComboBox>(dlg, "comboBoxTimeZone").SelectedIndex = 0;
                ConfigUi.Click(dlg, "buttonAccept_Click");
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
            });
            // One site row must hold the name, the company's id, the postcode and a time zone
            // taken from the first entry of the list.
            Assert.Equal(1, db.Count("sites", "siteName = 'North Store' AND idCompany = @p0 AND postCode = 'AB1 2CD' AND timeZone IS NOT NULL", company));
        }

        [Fact]
        public void NewSite_OpensWhenTwoSitesShareANameAndStoresASubSite()
        {
            ConfigDomain.InProgram(nameof(NewSiteSharedName));
        }

        private static void NewSiteSharedName(ConfigDb db)
        {
            db.Insert("INSERT INTO dbo.company (companyName) VALUES ('Acme')");
            // Two sites with the same name; the dialog must still open.
            db.Insert("INSERT INTO dbo.sites (siteName, timeZone) VALUES ('North Store', 'Europe/London')");
            int second = db.Insert("INSERT INTO dbo.sites (siteName, timeZone) VALUES ('North Store', 'Europe/London')");
            new ConfigUi().Run(() =>
            {
                var dlg = new CDialogNewSite(db.Connection);
                dlg.Show();
                ConfigUi.Get<TextBox>(dlg, "textBoxSiteName").Text = "Cold Room";
                ConfigUi.Get<ComboBox>(dlg, "comboBoxTimeZone").SelectedIndex = 0;
                ConfigUi.Get<CheckBox>(dlg, "checkBoxIsSubSite").Checked = true;
                ConfigUi.Click(dlg, "buttonAccept_Click");
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
            });
            // The sub-site's parent is expected to be the later of the two same-named sites.
            Assert.Equal(1, db.Count("sites", "siteName = 'Cold Room' AND subSite = @p0", second));
        }

        [Fact]
        public void CompanyDetails_StoresCompanySiteAndFirstGrid()
        {
            ConfigDomain.InProgram(nameof(CompanyDetailsStore));
        }

        private static void CompanyDetailsStore(ConfigDb db)
        {
            new ConfigUi().Run(() =>
            {
                var dlg = new CDialogCompanyDetails(db.Connection);
                dlg.Show();
                // The apostrophe in the company name must be stored as typed. The query below
                // doubles it inside the SQL literal.
                ConfigUi.Get<TextBox>(dlg, "textBoxCompany").Text = "O'Brien Labs";
                ConfigUi.Get<TextBox>(dlg, "textBoxSiteName").Text = "Main Lab";
                ConfigUi.Get<ComboBox>(dlg, "comboBoxTimeZone").SelectedIndex = 0;
                ConfigUi.Click(dlg, "buttonAccept_Click");
            });
            object company = db.Scalar("SELECT idCompany FROM dbo.company WHERE companyName = 'O''Brien Labs'");
            Assert.NotNull(company);
            object site = db.Scalar("SELECT idSites FROM dbo.sites WHERE siteName = 'Main Lab' AND idCompany = @p0", company);
            Assert.NotNull(site);
            // Accepting also creates a first grid named Zone1 on the new site.
            Assert.Equal(1, db.Count("grid", "gridName = 'Zone1' AND grid_idSites = @p0", site));
        }

        [Fact]
        public void NewSRGroup_StoresTheGroupAndItsControlDevice()
        {
            ConfigDomain.InProgram(nameof(NewSRGroupStores));
        }

        private static void NewSRGroupStores(ConfigDb db)
        {
            // The only site and a hardware service exist before the dialog opens.
            int site = db.Insert("INSERT INTO dbo.sites (siteName, timeZone) VALUES ('North Store', 'Europe/London')");
            db.Insert("INSERT INTO dbo.hardwareservices (hardwareServiceName, acceptLegacy) VALUES ('CR2 service', 0)");
            new ConfigUi().Run(() =>
            {
                // Made for a CR2 device with serial number 123456. The dialog is shown modeless
                // and accepted directly.
                var dlg = new CDialogNewSRGroup(db.Connection, ZALVERO.WebLogDatabaseTypes.CONTROLDEVICETYPE.CR2, 3, "123456");
                dlg.Show();
                ConfigUi.Get<ComboBox>(dlg, "comboBoxSRGroup").Text = "Net 3";
                ConfigUi.Click(dlg, "buttonAccept_Click");
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
                // The dialog must report the id of the only site.
                Assert.Equal(site, dlg.SiteID);
            });
            object group = db.Scalar("SELECT idGroup FROM dbo.controlDeviceGroups WHERE groupName = 'Net 3'");
            Assert.NotNull(group);
            // A controldevice row must tie the new group, the site, the CR2 type and the serial
            // number together, with GPRS as its address.
            Assert.Equal(1, db.Count("controldevice", "idGroup = @p0 AND idSites = @p1 AND controlDeviceType = @p2 AND controlDeviceSerialNo = '123456' AND cdIpAddress = 'GPRS'",
                group, site, (int)ZALVERO.WebLogDatabaseTypes.CONTROLDEVICETYPE.CR2));
        }

        [Fact]
        public void GprsGuidMenu_StoresTheGuidOfTheCompany()
        {
            ConfigDomain.InProgram(nameof(GprsGuidStores));
        }

        private static void GprsGuidStores(ConfigDb db)
        {
            db.Insert("INSERT INTO dbo.company (companyName) VALUES ('Acme')");
            var guid = Guid.NewGuid();
            var ui = new ConfigUi(f =>
            {
                DialogResult? login = LoginAnswer(db, f);
                if (login.HasValue) return login;
                if (f is CDialogGPRS_GUID)
                {
                    f.BeginInvoke(new Action(() =>
                    {
                        // The GUID is typed in upper case inside braces. The stored value is
                        // compared with the Guid's default text, which is lower case without
                        // braces.
                        ConfigUi.Get<TextBox>(f, "textBoxGUID").Text = "{" + guid.ToString().ToUpperInvariant() + "}";
                        ConfigUi.Click(f, "buttonAccept_Click");
                    }));
                    return null;
                }
                return DialogResult.OK;
            });
            ui.Run(() =>
            {
                CDialogWebLoggerConfig form = OpenConnected(db);
                // Menu handler. The GUID dialog it opens is filled and accepted by the callback.
                ConfigUi.Click(form, "gPRSGUIDToolStripMenuItem_Click");
                form.Close();
            });
            Assert.Equal(guid.ToString(), db.Scalar("SELECT GPRSGuid FROM dbo.company WHERE companyName = 'Acme'"));
        }

        [Fact]
        public void SensorModelsButton_LoadsTheModelsOfSensorDefs()
        {
            ConfigDomain.InProgram(nameof(SensorModelsLoad));
        }

        private static void SensorModelsLoad(ConfigDb db)
        {
            var ui = new ConfigUi(f => LoginAnswer(db, f) ?? DialogResult.OK);
            ui.Run(() =>
            {
                CDialogWebLoggerConfig form = OpenConnected(db);
                // Loads the sensor types and models into the database; any dialogs it opens are
                // answered OK.
                ConfigUi.Click(form, "buttonSensorModel_Click");
                form.Close();
            });
            // SensorDefs.XML (050) defines type 2 as temperature and humidity on two channels.
            Assert.True(db.Count("sensortype") >= 7, string.Join(" / ", ui.Seen));
            // Type 2 must have one property row for each of its two channels and at least one
            // model.
            Assert.Equal("Temperature and Humidity", db.Scalar("SELECT SensorTypeDescription FROM dbo.sensortype WHERE idSensorType = 2"));
            Assert.Equal(2, db.Count("sensortypeproperties", "sensorType_idSensorType = 2"));
            Assert.True(db.Count("sensormodel", "SensorType_idSensorType = 2") >= 1);
        }

        [Fact]
        public void RL8Update_ImportsSensorListDataAndAuditFiles()
        {
            ConfigDomain.InProgram(nameof(RL8UpdateImports));
        }

        /// <summary>Site North Store with a CR2 on group Net 3 and its sensor Room 1 (type 2, point 12); gives the sensor.</summary>
        private static int RoomSensorOnCR2(ConfigDb db, out int site)
        {
            site = db.Insert("INSERT INTO dbo.sites (siteName, timeZone) VALUES ('North Store', 'Europe/London')");
            int group = db.Insert("INSERT INTO dbo.controlDeviceGroups (groupName) VALUES ('Net 3')");
            // A CR2 device at the site, on group Net 3, with GPRS as its address.
            db.Insert("INSERT INTO dbo.controldevice (controlDeviceName, controlDeviceType, cdIpAddress, idGroup, idSites) VALUES ('CR2', @p0, 'GPRS', @p1, @p2)",
                (int)ZALVERO.WebLogDatabaseTypes.CONTROLDEVICETYPE.CR2, group, site);
            // Point 12 on that group, type 2, serial number SN1; the sensor's identity is
            // returned.
            return db.Insert("INSERT INTO dbo.sensor (sensorName, physical_ID, controlDeviceGroupId, idSensorType, HardwareSerialNo) VALUES ('Room 1', 12, @p0, 2, 'SN1')", group);
        }

        private static void RL8UpdateImports(ConfigDb db)
        {
            int sensor = RoomSensorOnCR2(db, out int site);
            // Before the import, the sensor is put on a grid of the site and given advance alarm
            // properties.
            int grid = db.Insert("INSERT INTO dbo.grid (gridName, grid_idSites) VALUES ('Zone1', @p0)", site);
            db.Insert("INSERT INTO dbo.gridsensor (idGrid, sensorSerialNo, idSites, deleted) VALUES (@p0, @p1, @p2, 0)", grid, sensor, site);
            db.Insert("INSERT INTO dbo.advancealarmproperties (sensorSerialNo, elapsedTimeEnable) VALUES (@p0, 1)", sensor);

            // A unique temporary root with Data and Audit folders, removed in the finally block.
            string root = Path.Combine(Path.GetTempPath(), "rl8_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "Data"));
            Directory.CreateDirectory(Path.Combine(root, "Audit"));
            // RadioLog ID 30012: network 3, point 12; type 2 (temperature and humidity), two channels.
            string sensorList = Path.Combine(root, "sensors.SZSL");
            // The first line names the primary site. The next line lists the sensor, with its
            // database id in the second field.
            File.WriteAllText(sensorList, "PrimarySite,North Store\n30012," + sensor + ",2,2,SN1,Room 1\n");
            // Four points: the second carries flag $80, and the third has a NaN humidity reading.
            File.WriteAllText(Path.Combine(root, "Data", "ROOM_12.XML"),
                "<RLData><Name>Room 1</Name><IdNumber>30012</IdNumber><SensorSortCode>2</SensorSortCode><DataPoints>" +
                "<P><T>2024-03-01T10:00:00</T><F>$00</F><D0>21.5</D0><D1>45</D1></P>" +
                "<P><T>2024-03-01T10:15:00</T><F>$80</F><D0>99</D0><D1>99</D1></P>" +
                "<P><T>2024-03-01T10:30:00</T><F>$00</F><D0>22</D0><D1>NaN</D1></P>" +
                "<P><T>2024-03-01T11:00:00</T><F>$00</F><D0>22.5</D0><D1>47</D1></P>" +
                "</DataPoints></RLData>");
            // The audit rows are a logger Run entry, a line that is not an entry, and a battery
            // entry acknowledged by the person named in its sixth field.
            File.WriteAllText(Path.Combine(root, "Audit", "10001AL.CSV"),
                "2024-03-01 10:20:00,Room 1,Logger,Run,,,,\r\n" +
                "Alarm raised at 10:30,\r\n" +
                "2024-03-01 10:30:00,Room 1,Battery,Battery,2024-03-01 10:35:00,Jane,,\r\n");

            var ui = new ConfigUi(f =>
            {
                DialogResult? login = LoginAnswer(db, f);
                if (login.HasValue) return login;
                // Asks to import all data rather than a date range.
                if (f is DialogImportDateRange)
                {
                    ConfigUi.Get<CheckBox>(f, "checkBoxAllData").Checked = true;
                    return DialogResult.OK;
                }
                // Questions are answered Yes, and the sensor list file dialog is opened.
                if (f.GetType().Name.Contains("MessageBox"))
                    return DialogResult.Yes;
                if (f.GetType().Name == "DialogForm")
                    return FileDialogOpen(f);
                return DialogResult.OK;
            });
            CDialogWebLoggerConfig form = null;
            try
            {
                ui.Run(() =>
                {
                    form = OpenConnected(db);
                    ConfigUi.Get<TextBox>(form, "textBoxRootPath").Text = root;
                    // The file name is set before the handler opens the dialog, so pressing Open
                    // picks this list.
                    ConfigUi.Get<OpenFileDialog>(form, "openFileDialogSensorList").FileName = sensorList;
                    ConfigUi.Click(form, "buttonRLDataImport_Click");
                    form.Close();
                });
            }
            finally
            {
                Directory.Delete(root, true);
            }
            string seen = string.Join(" / ", ui.Seen);
            // The flagged point is left out; a NaN channel is left out of its row.
            Assert.True(db.Count("sensordata", "Sensor_sensorSerialNo = @p0", sensor) == 3, seen);
            // The first point keeps the sensor's point ID 12 as its physical id and 21.5 in
            // channel 1.
            Assert.Equal(12, Convert.ToInt32(db.Scalar("SELECT physical_id FROM dbo.sensordata WHERE captureTime = '2024-03-01T10:00:00'")));
            Assert.Equal(21.5, Convert.ToDouble(db.Scalar("SELECT channel1_Data FROM dbo.sensordata WHERE captureTime = '2024-03-01T10:00:00'")), 3);
            Assert.Equal(DBNull.Value, db.Scalar("SELECT channel2_Data FROM dbo.sensordata WHERE captureTime = '2024-03-01T10:30:00'"));
            // The Run audit entry becomes one activity at the site, named from the sensor name and
            // the entry's source.
            Assert.True(db.Count("activitylog", "activityName = 'Room 1 Logger' AND idActivityType = @p0 AND idSites = @p1",
                (int)ZALVERO.WebLogDatabaseTypes.ACTIVITYTYPE.Run, site) == 1, seen);
            // The battery entry becomes a BatteryWarn alarm log row that records who acknowledged
            // it.
            Assert.True(db.Count("alarmlog", "sensorSerialNo = @p0 AND alarmType = @p1 AND alarmAcknowledgedBy = 'Jane'",
                sensor, (int)ZALVERO.WebLogDatabaseTypes.DBAlarmlogAlarmType.BatteryWarn) == 1, seen);
        }

        [Fact]
        public void RL8AuditImport_ImportsTheAuditFilesForTheSiteOfTheListRL8ToXMLWrote()
        {
            ConfigDomain.InProgram(nameof(RL8AuditImports));
        }

        /// <summary>
        /// RL8 to XML writes the sensor list of the layout while its sensor is on no grid yet; after
        /// the sensor is put on a grid, RL8 Import Audit reads that list and imports two audit files
        /// (sorted by their numbers) against the list's primary site.
        /// </summary>
        private static void RL8AuditImports(ConfigDb db)
        {
            int sensor = RoomSensorOnCR2(db, out int site);
            // Two readings set the sensor data range. Both audit entries below fall inside it.
            db.Insert("INSERT INTO dbo.sensordata (Sensor_sensorSerialNo, captureTime) VALUES (@p0, '2024-03-01T10:00:00'), (@p0, '2024-03-01T12:00:00')", sensor);

            string root = Path.Combine(Path.GetTempPath(), "rl8a_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "Audit"));
            Directory.CreateDirectory(Path.Combine(root, "Layout"));
            string sensorList = Path.Combine(root, "sensors.SZSL");
            File.WriteAllText(Path.Combine(root, "Layout", "Layout.xml"),
                "<Layout><SensorDefinitions><Sensor><Common><IdNumber>30012</IdNumber><Name>Room 1</Name><SensorSortCode>2</SensorSortCode></Common></Sensor></SensorDefinitions></Layout>");
            // The two audit files are written in reverse order of their numbers, so the import has
            // to sort them.
            File.WriteAllText(Path.Combine(root, "Audit", "20001AL.CSV"), "2024-03-01 11:00:00,Room 1,Logger,Close,,,,\r\n");
            File.WriteAllText(Path.Combine(root, "Audit", "10001AL.CSV"), "2024-03-01 10:20:00,Room 1,Logger,Run,,,,\r\n");

            var ui = new ConfigUi(f =>
            {
                DialogResult? login = LoginAnswer(db, f);
                if (login.HasValue) return login;
                if (f.GetType().Name == "DialogForm")
                {
                    // Accepts both the save dialog of RL8 to XML and the open dialog of the audit
                    // import, by pressing their button.
                    Button accept = Descendants(f).OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save");
                    f.BeginInvoke(new Action(() => accept.PerformClick()));
                    return null;
                }
                return DialogResult.OK;
            });
            try
            {
                ui.Run(() =>
                {
                    CDialogWebLoggerConfig form = OpenConnected(db);
                    ConfigUi.Get<TextBox>(form, "textBoxRootPath").Text = root;
                    // The list is saved under this name once the save dialog is accepted.
                    ConfigUi.Get<SaveFileDialog>(form, "saveFileDialogSensorList").FileName = sensorList;
                    ConfigUi.Click(form, "buttonR8toXML_Click");
                    // The written list must begin with the primary site line, which the audit
                    // import later uses to pick the site.
                    Assert.Equal("PrimarySite,North Store", File.ReadAllLines(sensorList)[0]);

                    // The grid is added only after the list has been written.
                    int grid = db.Insert("INSERT INTO dbo.grid (gridName, grid_idSites) VALUES ('Zone1', @p0)", site);
                    db.Insert("INSERT INTO dbo.gridsensor (idGrid, sensorSerialNo, idSites, deleted) VALUES (@p0, @p1, @p2, 0)", grid, sensor, site);
                    ConfigUi.Get<OpenFileDialog>(form, "openFileDialogSensorList").FileName = sensorList;
                    ConfigUi.Click(form, "buttonRL8AuditImport_Click");
                    form.Close();
                });
            }
            finally
            {
                Directory.Delete(root, true);
            }
            string seen = string.Join(" / ", ui.Seen);
            // Each audit file gives one activity at the list's site: the Run entry gives a Run
            // activity, and the Close entry gives a Completed one.
            Assert.True(db.Count("activitylog", "activityName = 'Room 1 Logger' AND idActivityType = @p0 AND idSites = @p1",
                (int)ZALVERO.WebLogDatabaseTypes.ACTIVITYTYPE.Run, site) == 1, seen);
            Assert.Equal(1, db.Count("activitylog", "activityName = 'Room 1 Logger' AND idActivityType = @p0 AND idSites = @p1",
                (int)ZALVERO.WebLogDatabaseTypes.ACTIVITYTYPE.Completed, site));
        }

        [Fact]
        public void RL8Import_ImportsDeviceGroupGridsCalibrationAlarmsAndAlertGroups()
        {
            ConfigDomain.InProgram(nameof(RL8ImportSetup));
        }

        /// <summary>
        /// RL8 Import with a CR2 as control device: a device group for the sensor list's network,
        /// the layout's grid with its sensor, the sensor's limits, calibration and alarms, then the
        /// SMS and e-mail settings, groups and recipients of the RadioLog folder.
        /// </summary>
        private static void RL8ImportSetup(ConfigDb db)
        {
            int site = db.Insert("INSERT INTO dbo.sites (siteName, timeZone) VALUES ('North Store', 'Europe/London')");
            db.Insert("INSERT INTO dbo.hardwareservices (hardwareServiceName, acceptLegacy) VALUES ('CR2 service', 0)");
            // Sensors behind a device that is not connected are found by serial number and name.
            int sensor = db.Insert("INSERT INTO dbo.sensor (sensorName, physical_ID, idSensorType, HardwareSerialNo) VALUES ('Room 1', 0, 2, 'SN1')");

            string root = Path.Combine(Path.GetTempPath(), "rl8i_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "Data"));
            Directory.CreateDirectory(Path.Combine(root, "Layout"));
            string sensorList = Path.Combine(root, "sensors.SZSL");
            // This list has no PrimarySite line, only the sensor's entry.
            File.WriteAllText(sensorList, "30012," + sensor + ",2,2,SN1,Room 1\n");
            // Type 2: channel 0 thermistor, channel 1 humidity (SensorDefs.XML). The layout is saved
            // indented, as RadioLog writes it.
            Func<int, string, XElement> alarms = (channel, high) => new XElement("Channel" + channel,
                new XElement("OutOfService", "false"), new XElement("AlarmEnable", "true"),
                new XElement("Alarm", new XElement("High", high), new XElement("Low", "2")),
                new XElement("Range", new XElement("High", "40"), new XElement("Low", "")), new XElement("AlarmOnDesired", "true"),
                new XElement("OutOfRangeMinutes", "5"), new XElement("Delta", ""),
                new XElement("DailyDisable", new XElement("Start", "0.25"), new XElement("End", "0.75")),
                new XElement("DaysActive", "false,true,true,true,true,true,false"));
            // Each channel's alarm element holds the given high alarm, a low alarm of 2, a range
            // high of 40 with no low, out-of-range after 5 minutes, a daily disable from 0.25 to
            // 0.75 of a day, and the active days listed from Sunday. The layout adds one grid, the
            // sensor's channel limits, elapsed and reactivation times, and calibration: offset and
            // gain for channel 0, a raw low point for channel 1.
            new XDocument(new XElement("Layout",
                new XElement("GridDefinitions", new XElement("Grid", new XElement("Name", "Cold Room"), new XElement("Columns", "2"),
                    new XElement("MSAlarmChannel", "0"), new XElement("ColumnTitle", "Temp,"))),
                new XElement("SensorDefinitions", new XElement("Sensor",
                    new XElement("Common", new XElement("IdNumber", "30012"), new XElement("Name", "Room 1"), new XElement("SensorSortCode", "2"),
                        new XElement("SensorGridLine", "0"),
                        new XElement("Channel0", new XElement("Limit", new XElement("High", "60"), new XElement("Low", "-20"))),
                        new XElement("Channel1", new XElement("Limit", new XElement("High", "100"), new XElement("Low", "")))),
                    new XElement("Specifications", new XElement("ElapsedMax", "45"), new XElement("AlarmReactivationTime", "30"),
                        new XElement("AutoReset", "true"), alarms(0, "25"), alarms(1, "")),
                    new XElement("Calibration",
                        new XElement("Channel0", new XElement("Offset", "0.5"), new XElement("Gain", "1k02")),
                        new XElement("Channel1", new XElement("RawL", "100"), new XElement("RawH", "")))))))
                .Save(Path.Combine(root, "Layout", "Layout.xml"));
            // SMS and e-mail alarm settings, read from the root folder's ini file.
            File.WriteAllText(Path.Combine(root, "dorvabex.ini"),
                "[SMSAlarm]\r\nRadioBand=EU\r\nSMSAlarmHeartbeatTime=08:30\r\nAcknowledgeTimeout=15\r\nRoundRobinMode=1\r\nStart Up=1\r\n" +
                "[EAlarm]\r\nMailServer=smtp.example.org\r\nSenderEmailAddress=alarms@example.org\r\nAlarmEmailTitle=RadioLog alarm\r\n");
            // One SMS group with two contacts, the sensor and alarm codes A and E, plus a system
            // alarms section. The e-mail file below holds one group with one contact.
            File.WriteAllText(Path.Combine(root, "SMSAlarmAlarmGroups.txt"),
                "[1]\r\nTitle=Night\r\nContacts=Jane,Bob\r\nSensors=30012\r\nAlarms=A,E\r\n[$SystemAlarms$]\r\nSysAlarmContacts=Jane\r\n");
            File.WriteAllText(Path.Combine(root, "EAlarmAlarmGroups.txt"),
                "[1]\r\nTitle=Day mail\r\nContacts=Bob\r\nSensors=30012\r\nAlarms=C\r\n");
            // Address book of the two contacts; one of them has active hours on Monday.
            File.WriteAllText(Path.Combine(root, "Data", "Abook.txt"),
                "[Jane]\r\nPhone=+441234567\r\nEmail=jane@example.org\r\nMonday=08:00-17:30\r\n[Bob]\r\nPhone=555\r\nEmail=bob@example.org\r\n");

            var messages = new List<string>();
            var ui = new ConfigUi(f =>
            {
                DialogResult? login = LoginAnswer(db, f);
                if (login.HasValue) return login;
                if (f is CDialogControlDevice)
                {
                    // Chooses a CR2 with its serial number as the control device.
                    ConfigUi.Get<ComboBox>(f, "comboBoxCtrlDev").SelectedItem = ZALVERO.WebLogDatabaseTypes.CONTROLDEVICETYPE.CR2;
                    ConfigUi.Get<MaskedTextBox>(f, "maskedTextBoxCR2SN").Text = "1234-56789";
                    return DialogResult.OK;
                }
                if (f is CDialogNewSRGroup)
                {
                    // The device group is named Net 3 and accepted through a posted call, after
                    // the tick handler has returned.
                    f.BeginInvoke(new Action(() =>
                    {
                        ConfigUi.Get<ComboBox>(f, "comboBoxSRGroup").Text = "Net 3";
                        ConfigUi.Click(f, "buttonAccept_Click");
                    }));
                    return null;
                }
                // Keeps every message text and answers Yes; the last message must report success.
                if (f.GetType().Name.Contains("MessageBox"))
                {
                    messages.Add(MessageBoxes.MessageText(f));
                    return DialogResult.Yes;
                }
                if (f.GetType().Name == "DialogForm")
                    return FileDialogOpen(f);
                return DialogResult.OK;
            });
            try
            {
                ui.Run(() =>
                {
                    CDialogWebLoggerConfig form = OpenConnected(db);
                    // Sensor models are loaded before the import starts.
                    ConfigUi.Click(form, "buttonSensorModel_Click");
                    ConfigUi.Get<TextBox>(form, "textBoxRootPath").Text = root;
                    ConfigUi.Get<OpenFileDialog>(form, "openFileDialogSensorList").FileName = sensorList;
                    ConfigUi.Click(form, "buttonRLImportSetup_Click");
                    form.Close();
                });
            }
            finally
            {
                Directory.Delete(root, true);
            }
            Assert.True(messages.Last() == "Import Success", string.Join(" / ", messages));
            // The network's device group and CR2; the layout's grid with its sensor.
            object group = db.Scalar("SELECT idGroup FROM dbo.controlDeviceGroups WHERE groupName = 'Net 3'");
            // The device group must hold the CR2, with the typed serial number, at the site.
            Assert.Equal(1, db.Count("controldevice", "idGroup = @p0 AND idSites = @p1 AND controlDeviceSerialNo = '1234-56789'", group, site));
            object grid = db.Scalar("SELECT idGrid FROM dbo.grid WHERE gridName = 'Cold Room' AND grid_idSites = @p0", site);
            // The sensor is matched by serial number and name and placed on the layout's grid.
            Assert.Equal(1, db.Count("gridsensor", "idGrid = @p0 AND sensorSerialNo = @p1", grid, sensor));
            // Limits, calibration and alarms of each channel.
            Assert.Equal(-20.0, Convert.ToDouble(db.Scalar("SELECT minValue FROM dbo.filter WHERE Sensor_sensorSerialNo = @p0 AND channelNumber = 1", sensor)), 3);
            // Database channel numbers start at 1, so the layout's Channel0 minimum of -20 is
            // stored for channel 1. Its gain text is expected back as 1.02.
            Assert.Equal("1.02", db.Scalar("SELECT value FROM dbo.calibrationdata WHERE Sensor_sensorSerialNo = @p0 AND channelNo = 1 AND idCalibrationDescription = (SELECT idCalibrationDescription FROM dbo.calibrationdescription WHERE description = 'GAIN')", sensor).ToString());
            // ElapsedMax 45 becomes the elapsed time warning.
            Assert.Equal(1, db.Count("advancealarmproperties", "sensorSerialNo = @p0 AND elapsedTimeWarning = 45", sensor));
            // Channel 0's alarm must have a high of 25 and its range enabled by the range high.
            // Sunday is off and Monday on, from the first two entries of the days list, and the
            // disable starts at 0.25 × 24 h = 06:00.
            Assert.Equal(1, db.Count("alarm", "Sensor_sensorSerialNo = @p0 AND channelNumber = 1 AND highAlarm = 25 AND highRangeEnable = 1 AND enableOnSunday = 0 AND enableOnMonday = 1 AND alarmDisableStartTime = '06:00:00'", sensor));
            // The SMS and e-mail settings, groups, their alarms and recipients.
            Assert.Equal(1, db.Count("notificationSMSGlobalSettings", "heartbeatEnable = 1"));
            // The heartbeat time turns the SMS heartbeat on, and the mail server becomes the SMTP
            // server.
            Assert.Equal(1, db.Count("notificationEmailGlobalSettings", "SMTPServer = 'smtp.example.org'"));
            object night = db.Scalar("SELECT idNotificationGroup FROM dbo.notificationGroup WHERE groupName = 'Night' AND emailTypeGroup = 0");
            // Alarm codes A and E give two alarm rows for the sensor, and the two contacts give
            // two recipients.
            Assert.Equal(2, db.Count("notificationAlarm", "Notification_idNotificationGroup = @p0 AND Sensor_sensorSerialNo = @p1", night, sensor));
            Assert.Equal(2, db.Count("notificationRecipient", "Notification_idNotificationGroup = @p0", night));
            // The e-mail group is flagged as e-mail and takes the alarm e-mail title as its
            // subject.
            object mail = db.Scalar("SELECT idNotificationGroup FROM dbo.notificationGroup WHERE groupName = 'Day mail' AND emailTypeGroup = 1 AND emailSubject = 'RadioLog alarm'");
            Assert.Equal(1, db.Count("notificationRecipient", "Notification_idNotificationGroup = @p0", mail));
            // The system alarms section becomes a group of that name with a system settings row.
            Assert.Equal(1, db.Count("systemGroupSettings", "idNotificationGroup = (SELECT idNotificationGroup FROM dbo.notificationGroup WHERE groupName = 'RL Import System SMS')"));
        }

        [Fact]
        public void UpgradeArchives_BringsAnOlderArchiveToTheDatabaseVersion()
        {
            ConfigDomain.InProgram(nameof(UpgradeArchivesUpgrades));
        }

        /// <summary>
        /// Upgrade Archives lists the databases older than the connected one and runs the shipped
        /// upgrade script on each chosen archive; the install version is looked up through WMI, which
        /// finds no installed product here. The completion message shows and the windows stay open.
        /// </summary>
        private static void UpgradeArchivesUpgrades(ConfigDb db)
        {
            // Two archive databases named from the test database; ConfigDb checks that each can be
            // reached.
            var archives = new[] { "_archive1", "_archive2" }.Select(s => new ConfigDb(new SqlConnectionStringBuilder(db.Connection) { InitialCatalog = db.Builder.InitialCatalog + s }.ConnectionString)).ToList();
            // The connected database is at version 2.21 and each archive at 2.20, so both archives
            // count as older.
            db.Scalar("INSERT INTO dbo.databaseProperties (databaseMajorVersion, databaseMinorVersion) VALUES (2, 21)");
            foreach (ConfigDb archive in archives)
                archive.Scalar("INSERT INTO dbo.databaseProperties (databaseMajorVersion, databaseMinorVersion) VALUES (2, 20)");
            var messages = new List<string>();
            var ui = new ConfigUi(f =>
            {
                if (f.GetType().Name.Contains("MessageBox"))
                    messages.Add(MessageBoxes.MessageText(f));
                return LoginAnswer(db, f) ?? DialogResult.OK;
            });
            ui.Run(() =>
            {
                CDialogWebLoggerConfig form = OpenConnected(db);
                // Built from the connection string the main window holds, with an install name set
                // on it.
                var upgrade = new CDialogUpgradeArchives(ConfigUi.Get<string>(form, "dbConnection")) { InstallName = "TELLERA" };
                var names = archives.Select(a => a.Builder.InitialCatalog).ToList();
                // Both archives must be listed. Any other database on the list is unchecked, so
                // only these two are upgraded.
                Assert.Empty(names.Except(upgrade.toUpgradeDBList.Items.Cast<string>()));
                foreach (string other in upgrade.toUpgradeDBList.Items.Cast<string>().Except(names).ToList())
                    upgrade.toUpgradeDBList.SetItemChecked(upgrade.toUpgradeDBList.Items.IndexOf(other), false);
                // Shown modeless, and its upgrade handler is called directly.
                upgrade.Show();
                ConfigUi.Click(upgrade, "buttonUpgrade_Click");
                // Both windows must still be open after the upgrade.
                Assert.True(upgrade.Visible && form.Visible);
                upgrade.Close();
                form.Close();
            });
            // The completion message must be the only message box.
            Assert.True(messages.SequenceEqual(new[] { "Archive Upgrade Completed" }), string.Join(" / ", messages));
            foreach (ConfigDb archive in archives)
                Assert.Equal(1, archive.Count("databaseProperties", "databaseMajorVersion = 2 AND databaseMinorVersion = 21"));
            // With no installed product found, the software version stored in the connected
            // database is an empty string, not NULL.
            Assert.Equal("", db.Scalar("SELECT softwareVersion FROM dbo.databaseProperties"));
        }

        [Fact]
        public void LicenceMenu_StopsAtTheHiddenLicenceStringsAndStoresNoLicence()
        {
            ConfigDomain.InProgram(nameof(LicenceRefused));
        }

        /// <summary>
        /// Activate Online opens 029's activation dialog, whose texts are among the hidden strings
        /// (StringResolver): the job ends there, the window is enabled again and nothing is stored.
        /// </summary>
        private static void LicenceRefused(ConfigDb db)
        {
            // Every dialog other than the login is cancelled.
            var ui = new ConfigUi(f => LoginAnswer(db, f) ?? DialogResult.Cancel);
            ui.Run(() =>
            {
                CDialogWebLoggerConfig form = OpenConnected(db);
                // Call rethrows the handler's exception unwrapped, so its real type can be
                // asserted.
                var error = Assert.Throws<System.Resources.MissingManifestResourceException>(() => ConfigUi.Click(form, "activateOnlineToolStripMenuItem_Click"));
                Assert.Contains("StringResolver", error.Message);
                // After the failure, the licence menu and the whole menu strip are enabled again.
                Assert.True(ConfigUi.Get<ToolStripMenuItem>(form, "licenceToolStripMenuItem").Enabled);
                Assert.True(ConfigUi.Get<MenuStrip>(form, "menuStrip").Enabled);
                form.Close();
            });
            // No licence row is stored.
            Assert.Equal(0, db.Count("PPV"));
        }

        [Fact]
        public void ArchiveMenu_RestoreBackupRestoresTheScheduledBackupAndTheScheduleOpens()
        {
            // Sets up an archive with an admin user and a Nightly schedule whose start time is an
            // hour past, so a backup is expected soon after the service starts.
            var archive = new ArchiveDatabases();
            archive.AddUser(ArchiveServiceTests.Admin, ArchiveServiceTests.AdminPassword, "Y");
            archive.AddSchedule("Nightly", false, DateTime.Now.AddHours(-1), null, overwrite: true);
            using (var service = new ArchiveServiceProcess(archive))
            {
                // Waits up to 60 seconds for exactly one job log entry, which must be the
                // Nightly.bak backup.
                Assert.Equal("Nightly.bak", Assert.Single(archive.WaitForJobLog(1, TimeSpan.FromSeconds(60))).FileName);
                // A user added after the backup. Its absence later shows that the restore took
                // place.
                archive.AddUser("operator", "0perator-pass", "N");
                // Runs the body in the program domain against the archive's database, passing the
                // service's port.
                ConfigDomain.InProgram(nameof(ArchiveMenuRestoresBackup), archive.Tellera, service.Port);
            }
        }

        /// <summary>
        /// Restore Backup asks for the archive service's admin login (a database admin has a
        /// password), lists the scheduler's backup and enables the schedule menu; the menu item then
        /// gives the data service's account the database's rights (without Windows services its name
        /// is empty, which the server refuses: an error box), and the program stays open. Restore puts the backup back in place through the service, so
        /// the user added after it is gone; the schedule dialog shows the schedule read from the service.
        /// </summary>
        private static void ArchiveMenuRestoresBackup(ConfigDb db)
        {
            // The command client's settings live in their own assembly and are set by name.
            var settings = (System.Configuration.ApplicationSettingsBase)typeof(ZALVERO.ArchiveCommandClient.CArchiveCommandClient).Assembly
                .GetType("ZALVERO.ArchiveCommandClient.Properties.Settings").GetProperty("Default").GetValue(null);
            // Points the client at the service the test started, on the loopback address and that
            // service's port.
            settings["ArchiveServiceHost"] = "127.0.0.1";
            settings["ArchiveServicePort"] = (int)AppDomain.CurrentDomain.GetData(ConfigDomain.ArchivePortKey);
            var ui = new ConfigUi(f =>
            {
                DialogResult? login = LoginAnswer(db, f);
                if (login.HasValue) return login;
                // Fills the service's admin login with the credentials the archive was given.
                if (f is ZALVERO.ArchiveCommandClient.CDialogAdminLogin)
                {
                    ConfigUi.Get<TextBox>(f, "textBoxUsername").Text = ArchiveServiceTests.Admin;
                    ConfigUi.Get<TextBox>(f, "textBoxPassword").Text = ArchiveServiceTests.AdminPassword;
                    return DialogResult.OK;
                }
                // Questions are answered Yes, everything else OK.
                return f.GetType().Name.Contains("MessageBox") ? DialogResult.Yes : DialogResult.OK;
            });
            // Counts the user added after the backup, or returns -1 while the database cannot be
            // queried.
            Func<int> operators = () =>
            {
                try { return db.Count("users", "userName = N'operator'"); }
                catch (SqlException) { return -1; }   // offline while it is restored
            };
            ui.Run(() =>
            {
                CDialogWebLoggerConfig form = OpenConnected(db);
                // The schedule menu stays disabled until Restore Backup has logged in to the
                // service.
                Assert.False(ConfigUi.Get<ToolStripMenuItem>(form, "scheduleToolStripMenuItem").Enabled);
                ConfigUi.Click(form, "restoreBackupToolStripMenuItem_Click");
                // Restore Backup leaves its dialog open modeless; exactly one must be open.
                var restore = Application.OpenForms.OfType<ZALVERO.ArchiveCommandClient.CDialogRestoreBackup>().Single();
                var backups = ConfigUi.Get<DataGridView>(restore, "dataGridViewBackups");
                // The second column of the backup list must name the only backup.
                Assert.Equal(new[] { "Nightly.bak" }, backups.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value));
                Assert.True(ConfigUi.Get<ToolStripMenuItem>(form, "scheduleToolStripMenuItem").Enabled);

                // Selects the first row before restoring.
                backups.Rows[0].Selected = true;
                ConfigUi.Click(restore, "buttonRestore_Click");
                // Polls every 250 ms, for up to 30 seconds, until the user added after the backup
                // is gone.
                var until = DateTime.Now.AddSeconds(30);
                while (operators() != 0 && DateTime.Now < until)
                    Thread.Sleep(250);
                Assert.Equal(0, operators());
                // The main window must stay open after the restore.
                Assert.Contains(form, Application.OpenForms.Cast<Form>());

                ConfigUi.Click(form, "scheduleToolStripMenuItem_Click");
                var schedule = Application.OpenForms.OfType<ZALVERO.ArchiveCommandClient.CDialogArchSchedule>().Single();
                // The schedule read from the service must appear in the first column.
                Assert.Equal(new[] { "Nightly" }, ConfigUi.Get<DataGridView>(schedule, "dataGridViewSchedule").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
                schedule.Close();
                restore.Close();
                form.Close();
            });
            // The admin login must have opened, and an error box captioned CreateDataServiceUser
            // must have been answered.
            Assert.Contains(ui.Seen, s => s.StartsWith("CDialogAdminLogin"));
            Assert.Contains(ui.Seen, s => s.StartsWith("MessageBoxForm|CreateDataServiceUser|"));
        }

        [Fact]
        public void IniFile_ReadsSectionsAndTypedValuesWithDefaults()
        {
            string file = Path.GetTempFileName();
            try
            {
                // The file has a comment line, a key with spaces around its equals sign, the same
                // key again in lower case, values that are neither numbers nor booleans, and a
                // second section header that differs only in case.
                File.WriteAllText(file, "; RadioLog settings\r\n[SMSAlarm]\r\nRoundRobinMode=1\r\nAcknowledgeTimeout = 15\r\nacknowledgetimeout=99\r\n" +
                    "SMSAlarmHeartbeatTime=08:30\r\nConfirmAcknowledge=no\r\nMaxRoundRobins=three\r\n[$SystemAlarms$]\r\nSysAlarmContacts=Jane, Bob\r\n[smsalarm]\r\nRadioBand=US\r\n");
                var ini = new ZALVERO.IniFile.CIniFile(file);
                // Section names keep their first spelling, and the lower-case duplicate is not
                // listed again.
                Assert.Equal(new[] { "SMSAlarm", "$SystemAlarms$" }, ini.SectionNames());
                // Section lookup ignores case, and 1 reads as true.
                Assert.True(ini.ReadValue("smsalarm", "RoundRobinMode", false));
                // Spaces are trimmed and the first of the two keys wins, giving 15 rather than 99.
                Assert.Equal(15, ini.ReadValue("SMSAlarm", "AcknowledgeTimeout", 0));
                // Text that is not a number gives the default.
                Assert.Equal(3, ini.ReadValue("SMSAlarm", "MaxRoundRobins", 3));
                // The value no reads as false.
                Assert.False(ini.ReadValue("SMSAlarm", "ConfirmAcknowledge", true));
                // A time value is read as a TimeSpan.
                Assert.Equal(new TimeSpan(8, 30, 0), ini.ReadValue("SMSAlarm", "SMSAlarmHeartbeatTime", TimeSpan.MinValue));
                // A missing section gives the default.
                Assert.Equal(TimeSpan.MinValue, ini.ReadValue("EAlarm", "EAlarmHeartbeatTime", TimeSpan.MinValue));
                // IReadValue finds the key that sits under the lower-case duplicate header; for a
                // missing section it gives the default.
                Assert.Equal("US", ini.IReadValue("SMSAlarm", "RadioBand", "EU"));
                Assert.Equal("EU", ini.IReadValue("EAlarm", "RadioBand", "EU"));
                // Without a default, a missing key reads as an empty string.
                Assert.Equal(string.Empty, ini.ReadValue("EAlarm", "MailServer"));
                // A section name with $ signs works, and the value keeps its inner space.
                Assert.Equal("Jane, Bob", ini.ReadValue("$SystemAlarms$", "SysAlarmContacts"));
            }
            finally
            {
                File.Delete(file);
            }
            // Once the file is deleted, the constructor throws FileNotFoundException.
            Assert.Throws<FileNotFoundException>(() => new ZALVERO.IniFile.CIniFile(file));
        }

        [Fact]
        public void RL8AuditImport_WarnsOnceAndSkipsEntriesOutsideTheSensorDataRange()
        {
            ConfigDomain.InProgram(nameof(RL8AuditOutsideDataRange));
        }

        /// <summary>
        /// With sensor data from 10:00 to 12:00, RL8 Import Audit imports the 10:20 entry, skips
        /// those at 09:00 and 13:00, and warns once of them in words, with no placeholder left.
        /// </summary>
        private static void RL8AuditOutsideDataRange(ConfigDb db)
        {
            int sensor = RoomSensorOnCR2(db, out int site);
            int grid = db.Insert("INSERT INTO dbo.grid (gridName, grid_idSites) VALUES ('Zone1', @p0)", site);
            db.Insert("INSERT INTO dbo.gridsensor (idGrid, sensorSerialNo, idSites, deleted) VALUES (@p0, @p1, @p2, 0)", grid, sensor, site);
            // Readings at the start and end of the range that the audit entries are checked
            // against.
            db.Insert("INSERT INTO dbo.sensordata (Sensor_sensorSerialNo, captureTime) VALUES (@p0, '2024-03-01T10:00:00'), (@p0, '2024-03-01T12:00:00')", sensor);

            string root = Path.Combine(Path.GetTempPath(), "rl8r_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "Audit"));
            string sensorList = Path.Combine(root, "sensors.SZSL");
            File.WriteAllText(sensorList, "PrimarySite,North Store\n30012," + sensor + ",2,2,SN1,Room 1\n");
            // One entry falls before the range, one inside it, and a Close entry after it.
            File.WriteAllText(Path.Combine(root, "Audit", "10001AL.CSV"), "2024-03-01 09:00:00,Room 1,Logger,Run,,,,\r\n" +
                "2024-03-01 10:20:00,Room 1,Logger,Run,,,,\r\n2024-03-01 13:00:00,Room 1,Logger,Close,,,,\r\n");

            var warnings = new List<string>();
            var ui = new ConfigUi(f =>
            {
                DialogResult? login = LoginAnswer(db, f);
                if (login.HasValue) return login;
                if (f.GetType().Name == "DialogForm")
                    return FileDialogOpen(f);
                if (f.GetType().Name.Contains("MessageBox"))
                    lock (warnings) warnings.Add(f.Text + ": " + MessageBoxes.MessageText(f));
                return DialogResult.OK;
            });
            try
            {
                ui.Run(() =>
                {
                    CDialogWebLoggerConfig form = OpenConnected(db);
                    ConfigUi.Get<TextBox>(form, "textBoxRootPath").Text = root;
                    ConfigUi.Get<OpenFileDialog>(form, "openFileDialogSensorList").FileName = sensorList;
                    ConfigUi.Click(form, "buttonRL8AuditImport_Click");
                    // The warning opens on a thread of its own; wait until it has been answered.
                    for (int i = 0; i < 100 && (warnings.Count == 0 || Application.OpenForms.Cast<Form>().Any(f => f.Modal)); i++)
                    {
                        // Pumps messages so the timer keeps answering. The loop ends once a
                        // warning is recorded and no modal form is open, or after 100 rounds of
                        // 100 ms.
                        Application.DoEvents();
                        Thread.Sleep(100);
                    }
                    form.Close();
                });
            }
            finally
            {
                Directory.Delete(root, true);
            }
            Assert.Equal(new[] { "Audit: Audit entries dated before the first or after the last sensor reading in the database " +
                "are outside the import range and were not imported. The log lists the files affected." }, warnings);
            // Only the Run entry inside the range is imported; the later Close entry gives no
            // Completed activity.
            Assert.Equal(1, db.Count("activitylog", "activityName = 'Room 1 Logger' AND idActivityType = @p0 AND idSites = @p1",
                (int)ZALVERO.WebLogDatabaseTypes.ACTIVITYTYPE.Run, site));
            Assert.Equal(0, db.Count("activitylog", "idActivityType = @p0", (int)ZALVERO.WebLogDatabaseTypes.ACTIVITYTYPE.Completed));
        }

        [Fact]
        public void RL8AuditImport_StoresNamesWithAnApostropheAsWritten()
        {
            ConfigDomain.InProgram(nameof(RL8AuditApostrophes));
        }

        private static void RL8AuditApostrophes(ConfigDb db)
        {
            int sensor = RoomSensorOnCR2(db, out int site);
            // Gives the site's name an apostrophe, written doubled inside the SQL literal.
            db.Scalar("UPDATE dbo.sites SET siteName = N'O''Neill Store' WHERE idSites = @p0", site);
            int grid = db.Insert("INSERT INTO dbo.grid (gridName, grid_idSites) VALUES ('Zone1', @p0)", site);
            db.Insert("INSERT INTO dbo.gridsensor (idGrid, sensorSerialNo, idSites, deleted) VALUES (@p0, @p1, @p2, 0)", grid, sensor, site);
            db.Insert("INSERT INTO dbo.sensordata (Sensor_sensorSerialNo, captureTime) VALUES (@p0, '2024-03-01T10:00:00'), (@p0, '2024-03-01T12:00:00')", sensor);

            string root = Path.Combine(Path.GetTempPath(), "rl8q_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "Audit"));
            string sensorList = Path.Combine(root, "sensors.SZSL");
            // The primary site line carries the same apostrophe, and the audit entry's sensor name
            // has one too.
            File.WriteAllText(sensorList, "PrimarySite,O'Neill Store\n30012," + sensor + ",2,2,SN1,Room 1\n");
            File.WriteAllText(Path.Combine(root, "Audit", "10001AL.CSV"), "2024-03-01 10:20:00,Jo's Fridge,Logger,Run,,,,\r\n");
            // Fills the login, opens the file dialog, and answers everything else OK.
            var ui = new ConfigUi(f => LoginAnswer(db, f) ?? (f.GetType().Name == "DialogForm" ? FileDialogOpen(f) : DialogResult.OK));
            try
            {
                ui.Run(() =>
                {
                    CDialogWebLoggerConfig form = OpenConnected(db);
                    ConfigUi.Get<TextBox>(form, "textBoxRootPath").Text = root;
                    ConfigUi.Get<OpenFileDialog>(form, "openFileDialogSensorList").FileName = sensorList;
                    ConfigUi.Click(form, "buttonRL8AuditImport_Click");
                    form.Close();
                });
            }
            finally
            {
                Directory.Delete(root, true);
            }
            // The activity keeps the apostrophe of the entry's name, followed by Logger.
            Assert.True(db.Count("activitylog", "activityName = N'Jo''s Fridge Logger' AND idSites = @p0", site) == 1, string.Join(" / ", ui.Seen));
        }

        [Fact]
        public void AddressBook_LoadsContactsWithTheirActiveDays()
        {
            string file = Path.GetTempFileName();
            try
            {
                // One contact has a phone, an e-mail, a Monday range and a Tuesday value that is
                // not a time range; another has only a phone.
                File.WriteAllText(file, "[Jane]\r\nPhone=+441234567\r\nEmail=jane@example.org\r\nMonday=08:00-17:30\r\nTuesday=late\r\n[Bob]\r\nPhone=555\r\n");
                CRLAddressBook book = CRLAddressBook.Load(file);
                // Contacts are keyed by section name, in file order.
                Assert.Equal(new[] { "Jane", "Bob" }, book.Keys.ToArray());
                CRLContact jane = book["Jane"];
                Assert.Equal("+441234567", jane.PhoneNumber);
                Assert.Equal("jane@example.org", jane.EmailAddress);
                // Only the Monday range is kept; the Tuesday text is dropped.
                Assert.Equal(new[] { DayOfWeek.Monday }, jane.Keys.ToArray());
                Assert.Equal(new TimeSpan(17, 30, 0), jane[DayOfWeek.Monday].End);
                // A contact read from the file has user id -1.
                Assert.Equal(-1, jane.iUserID);
                // A contact without day entries is empty, and a missing e-mail reads as an empty
                // string.
                Assert.Empty(book["Bob"]);
                Assert.Equal(string.Empty, book["Bob"].EmailAddress);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void AlarmGroups_ImportMatchesSensorsAndAlarmCodes()
        {
            ConfigDomain.InProgram(nameof(AlarmGroupsImport));
        }

        private static void AlarmGroupsImport(ConfigDb db)
        {
            int group = db.Insert("INSERT INTO dbo.controlDeviceGroups (groupName) VALUES ('Net 3')");
            // The first sensor is point 12 on the Net 3 group. The next is point 13 on another
            // group, and the third has no group and is known by serial number.
            int onNet = db.Insert("INSERT INTO dbo.sensor (sensorName, physical_ID, controlDeviceGroupId) VALUES ('Room 1', 12, @p0)", group);
            db.Insert("INSERT INTO dbo.sensor (sensorName, physical_ID, controlDeviceGroupId) VALUES ('Room 2', 13, @p0)", group + 1);
            int unlinked = db.Insert("INSERT INTO dbo.sensor (sensorName, physical_ID, HardwareSerialNo) VALUES ('Fridge', 0, 'SN9')");
            string file = Path.GetTempFileName();
            // Group 1 lists network 3 points 12 and 13, network 4 point 12, and text that is not a
            // number, and includes the unknown alarm code Z. Group 2 repeats the title Night.
            // Group 3 lists one sensor with codes D, F, G and H.
            File.WriteAllText(file, "[1]\r\nTitle=Night\r\nContacts=Jane, Bob\r\nSensors=30012,30013,40012,x\r\nAlarms=A,C,E,Z\r\n" +
                "[2]\r\nTitle=Night\r\nContacts=Ann\r\nSensors=30012\r\nAlarms=B\r\n[$SystemAlarms$]\r\nSysAlarmContacts=Jane\r\n" +
                "[3]\r\nTitle=Fridges\r\nContacts=Ann\r\nSensors=50001\r\nAlarms=D,F,G,H\r\n");
            try
            {
                // The main window is created but not shown; its private fields are set directly.
                var form = new CDialogWebLoggerConfig();
                ConfigUi.Set(form, "dbConnection", db.Connection);
                var list = new CSensorList();
                // The list maps two sensor ids to database sensors; only these two entries are
                // known.
                list.Add(30012, new CSensorDesc { dbSensorID = onNet, name = "Room 1" });
                list.Add(50001, new CSensorDesc { dbSensorID = unlinked, name = "Fridge", serialNumber = "SN9" });
                ConfigUi.Set(form, "SensorList", list);

                // A network device finds sensors by point ID within the network's device group.
                var nets = new CRLogNetToControlDevice(ZALVERO.WebLogDatabaseTypes.CONTROLDEVICETYPE.MS1000);
                // Maps network 3 to the Net 3 device group.
                nets.Add(3, new CONTROLDEVICEGROUP { iSRGroupID = group });
                ConfigUi.Set(form, "RLogNetToControlDevice", nets);
                // ReadAlarmGroups is private; Call picks it by its file and flag arguments.
                var groups = (CAlarmGroups)ConfigUi.Call(form, "ReadAlarmGroups", file, true);
                // Groups are keyed by title. The second Night section adds no group of its own,
                // and the system alarms section is not a group.
                Assert.Equal(new[] { "Night", "Fridges" }, groups.Keys.ToArray());
                // Only the sensor at point 12 within Net 3 is matched. Point 13 on another group,
                // network 4 and the bad entry are left out.
                Assert.Equal(new[] { onNet }, groups["Night"].SensorDBSNs.ToArray());
                // Codes A, C and E map to shift limit, critical limit and low battery. Neither Z
                // nor group 2's code B is added.
                Assert.Equal(new[] { ZALVERO.WebLogDatabaseTypes.DBAlarmlogAlarmType.SHIFTLIMIT, ZALVERO.WebLogDatabaseTypes.DBAlarmlogAlarmType.CRITICALLIMIT,
                    ZALVERO.WebLogDatabaseTypes.DBAlarmlogAlarmType.LOWBATTERY }, groups["Night"].AlarmTypes.ToArray());
                // With the flag true, the contacts are numbered 1 and 2 in their order.
                Assert.Equal(new Dictionary<string, int> { { "Jane", 1 }, { "Bob", 2 } }, groups["Night"].Contacts);
                // Fridges finds nothing here, since its network has no device.
                Assert.Empty(groups["Fridges"].SensorDBSNs);

                // Without a network device, sensors are found by serial number and name.
                ConfigUi.Set(form, "RLogNetToControlDevice", new CRLogNetToControlDevice(ZALVERO.WebLogDatabaseTypes.CONTROLDEVICETYPE.UNSPECIFIED));
                groups = (CAlarmGroups)ConfigUi.Call(form, "ReadAlarmGroups", file, false);
                // The Fridges entry now finds the sensor that has no group, through the serial
                // number and name given in the list.
                Assert.Equal(new[] { unlinked }, groups["Fridges"].SensorDBSNs.ToArray());
                // With the flag false, the contact's value is -1.
                Assert.Equal(-1, groups["Fridges"].Contacts["Ann"]);
                // D, F, G and H give Elapsed, Digital and the plain values 21 and 22.
                Assert.Equal(new[] { (int)ZALVERO.WebLogDatabaseTypes.DBAlarmlogAlarmType.Elapsed, (int)ZALVERO.WebLogDatabaseTypes.DBAlarmlogAlarmType.Digital, 21, 22 },
                    groups["Fridges"].AlarmTypes.Select(t => (int)t).ToArray());
                // The form is disposed here; the temporary file is deleted in the finally block.
                form.Dispose();
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
