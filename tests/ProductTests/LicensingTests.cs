using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using TELLERA.FeatureService;
using TELLERA.MobileApp.PPS;
using Xunit;
using ZALVERO.PPV;

namespace ProductTests
{
    /// <summary>
    /// The licensing layer through the product's own licence classes. The licensing client is the
    /// refusing stand-in, so every licence check must come out unlicensed, even with a licence file
    /// in place. The licence classes look beside the running program (the entry assembly), which a
    /// test host does not have, so the checks run in an application domain started from a small
    /// program in the test folder.
    /// </summary>
    public class LicensingTests : IDisposable
    {
        private static readonly Lazy<AppDomain> s_program = new Lazy<AppDomain>(StartProgram);

        private readonly string licenceFile;
        private readonly bool createdLicenceFile;

        public LicensingTests()
        {
            // A file where the programs look for their licence, so the checks get as far as the
            // licensing client instead of stopping at a missing file.
            licenceFile = Path.Combine(TestFolder, "License.lic");
            if (!File.Exists(licenceFile))
            {
                File.WriteAllText(licenceFile, "<License>not signed</License>");
                createdLicenceFile = true;
            }
        }

        public void Dispose()
        {
            if (createdLicenceFile)
            {
                File.Delete(licenceFile);
            }
        }

        private static string TestFolder
        {
            // CodeBase, not Location: the runner may load the tests from a shadow copy.
            get { return Path.GetDirectoryName(new Uri(typeof(LicensingTests).Assembly.CodeBase).LocalPath); }
        }

        /// <summary>
        /// An application domain whose entry assembly is an empty program in the test folder.
        /// </summary>
        private static AppDomain StartProgram()
        {
            string name = "LicensingTestProgram";
            string exe = Path.Combine(TestFolder, name + ".exe");
            if (!File.Exists(exe))
            {
                AssemblyBuilder assembly = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName(name), AssemblyBuilderAccess.Save, TestFolder);
                ModuleBuilder module = assembly.DefineDynamicModule(name, name + ".exe");
                TypeBuilder program = module.DefineType("Program", TypeAttributes.Public | TypeAttributes.Class);
                MethodBuilder main = program.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(void), Type.EmptyTypes);
                main.GetILGenerator().Emit(OpCodes.Ret);
                program.CreateType();
                assembly.SetEntryPoint(main, PEFileKinds.ConsoleApplication);
                assembly.Save(name + ".exe");
            }
            AppDomain domain = AppDomain.CreateDomain(name, null, new AppDomainSetup { ApplicationBase = TestFolder });
            domain.ExecuteAssembly(exe);
            return domain;
        }

        /// <summary>
        /// Runs the check in the program's domain and returns what it stored as "result".
        /// </summary>
        private static object[] InProgram(CrossAppDomainDelegate check)
        {
            s_program.Value.DoCallBack(check);
            return (object[])s_program.Value.GetData("result");
        }

        [Fact]
        public void FeatureAuthorisation_GrantsNothing()
        {
            object[] result = InProgram(() =>
            {
                FeatureService service = new FeatureService();
                AppDomain.CurrentDomain.SetData("result", new object[]
                {
                    FeatureAuthorisation.IsCompliant,
                    FeatureAuthorisation.Sites,
                    FeatureAuthorisation.HasConset,
                    FeatureAuthorisation.GetLicenseResponse().License.Features.Count,
                    // The configuration program's counter-signature switch stays unavailable.
                    service.GetLicense().License.Features.Count,
                    service.CanActivateCounterSign("Server=127.0.0.1;Database=none;Connect Timeout=1")
                });
            });

            Assert.Equal(new object[] { false, false, false, 0, 0, false }, result);
        }

        [Fact]
        public void MobileAppLicence_ValidateFails_AndNoRegistration()
        {
            object[] result = InProgram(() =>
            {
                LicenseManager manager = new LicenseManager();
                AppDomain.CurrentDomain.SetData("result", new object[] { manager.Validate(0), manager.GetRegistrationConfig() == null });
            });

            Assert.Equal(new object[] { false, true }, result);
        }

        [Fact]
        public void ClientLicenceData_NotValidated()
        {
            object[] result = InProgram(() =>
            {
                AppDomain.CurrentDomain.SetData("result", new object[] { CLicenceData.Validated, CLicenceData.Variant, CLicenceData.IsOEMLicence(123456) });
            });

            Assert.Equal(new object[] { false, "Client licence not validated", false }, result);
        }

        /// <summary>
        /// The online activation dialog's OK path: the licence it builds on load, then the licence
        /// ID and access code check that must pass before it activates. The refusal comes back as
        /// a numeric response, which the dialog reports as a web response error, so it never
        /// reaches the activation.
        /// </summary>
        [Fact]
        public void OnlineActivation_ReportsRefusal()
        {
            object[] result = InProgram(() =>
            {
                CClientLicence licence = new CClientLicence(false, 7, 405808);
                int licenceId = licence.LicenseID;
                bool valid = licence.IsValidLicense(123456, "access-code", out string error);
                bool compliant = licence.CheckCompliantOption(123456, "access-code", out string optionError);
                AppDomain.CurrentDomain.SetData("result", new object[] { licenceId, valid, error, compliant, optionError });
            });

            Assert.Equal(0, (int)result[0]);
            Assert.False((bool)result[1]);
            Assert.True(int.TryParse((string)result[2], out int responseCode) && responseCode != 0);
            Assert.False((bool)result[3]);
            Assert.True(int.TryParse((string)result[4], out responseCode));
        }
    }
}
