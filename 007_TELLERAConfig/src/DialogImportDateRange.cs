/*
 * Shows a fixed dialog with two date pickers, an "all data" check box and OK/Cancel buttons, with
 * texts from the WebLoggerConfigStrings resources. The caller reads StartDate and EndDate after
 * the dialog closes. The pickers start at one month before today and end at today. The OK click
 * handler runs before the dialog closes with DialogResult.OK, so a reversed range is already
 * swapped when the properties are read.
 */
namespace TELLERAConfig
{
    using System;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;

    /// <summary>
    /// Asks for the dates of the data to import, as days of the site's time zone. StartDate and
    /// EndDate are UTC; EndDate is the start of the day after the chosen end day, so the chosen
    /// day is imported whole. "Import all data" gives the widest range.
    /// </summary>
    public class DialogImportDateRange : Form
    {
        private readonly ResourceManager LocRM = new ResourceManager("TELLERAConfig.WebLoggerConfigStrings", typeof(DialogImportDateRange).Assembly);
        private readonly TimeZoneInfo timeZone;

        internal DateTimePicker dateTimePickerStart;
        internal DateTimePicker dateTimePickerEnd;
        internal CheckBox checkBoxAllData;
        private Label labelStart;
        private Label labelEnd;
        private Label labelComment;
        private Button buttonOk;
        private Button buttonCancel;

        public DialogImportDateRange(TimeZoneInfo timeZone)
        {
            this.timeZone = timeZone;
            InitializeComponent();
            Text = String.Format(LocRM.GetString("DIDRTitle"), timeZone.DisplayName);
            labelStart.Text = LocRM.GetString("DIDRStartDate");
            labelEnd.Text = LocRM.GetString("DIDREndDate");
            labelComment.Text = LocRM.GetString("DIDRComment") + ": " + LocRM.GetString("TimeZone") + " " + timeZone.DisplayName;
            checkBoxAllData.Text = LocRM.GetString("DIDRImportAllData");
            buttonOk.Text = LocRM.GetString("Ok");
            buttonCancel.Text = LocRM.GetString("Cancel");
            // Today is taken in the site's time zone rather than the machine's, so the default
            // range matches the days the dialog shows.
            DateTime today = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, timeZone).Date;
            dateTimePickerStart.Value = today.AddMonths(-1);
            dateTimePickerEnd.Value = today;
        }

        public DateTime StartDate
        {
            get
            {
                if (checkBoxAllData.Checked)
                    return DateTime.MinValue;
                // Setting the kind to Unspecified makes ConvertTimeToUtc read the picker's date as
                // a wall-clock time of timeZone, whatever Kind the picker returns.
                return TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(dateTimePickerStart.Value.Date, DateTimeKind.Unspecified), timeZone);
            }
        }

        public DateTime EndDate
        {
            get
            {
                if (checkBoxAllData.Checked)
                    return DateTime.MaxValue;
                // For example, an end day of 10 March in a UTC+1 zone gives 11 March 00:00 local
                // time, which is 10 March 23:00 UTC.
                return TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(dateTimePickerEnd.Value.Date.AddDays(1), DateTimeKind.Unspecified), timeZone);
            }
        }

        private void checkBoxAllData_CheckedChanged(object sender, EventArgs e)
        {
            // Both pickers are disabled while all data is chosen, because the properties ignore
            // them then.
            dateTimePickerStart.Enabled = dateTimePickerEnd.Enabled = !checkBoxAllData.Checked;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // An end before the start would import nothing, so the dates are swapped.
            if (dateTimePickerEnd.Value.Date < dateTimePickerStart.Value.Date)
            {
                DateTime dt = dateTimePickerEnd.Value;
                dateTimePickerEnd.Value = dateTimePickerStart.Value;
                dateTimePickerStart.Value = dt;
            }
        }

        private void InitializeComponent()
        {
            labelStart = new Label { Location = new Point(12, 12), AutoSize = true };
            dateTimePickerStart = new DateTimePicker { Location = new Point(12, 30), Width = 200, Format = DateTimePickerFormat.Custom, CustomFormat = "dd/MM/yyyy" };
            labelEnd = new Label { Location = new Point(12, 60), AutoSize = true };
            dateTimePickerEnd = new DateTimePicker { Location = new Point(12, 78), Width = 200, Format = DateTimePickerFormat.Custom, CustomFormat = "dd/MM/yyyy" };
            checkBoxAllData = new CheckBox { Location = new Point(12, 108), AutoSize = true };
            checkBoxAllData.CheckedChanged += checkBoxAllData_CheckedChanged;
            labelComment = new Label { Location = new Point(12, 136), Size = new Size(300, 30) };
            buttonOk = new Button { Location = new Point(156, 176), DialogResult = DialogResult.OK };
            buttonOk.Click += buttonOk_Click;
            buttonCancel = new Button { Location = new Point(237, 176), DialogResult = DialogResult.Cancel };
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            ClientSize = new Size(324, 211);
            Controls.AddRange(new Control[] { labelStart, dateTimePickerStart, labelEnd, dateTimePickerEnd, checkBoxAllData, labelComment, buttonOk, buttonCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "DialogImportDateRange";
        }
    }
}
