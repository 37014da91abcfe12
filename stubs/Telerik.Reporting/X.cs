namespace Telerik.Reporting { public class X {} }
