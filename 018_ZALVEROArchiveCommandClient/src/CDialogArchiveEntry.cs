/*
 * Edits one archive schedule entry in a modal dialog. The constructors fill the controls, either
 * with defaults or from an existing CScheduleEntry. The check box and text handlers keep the
 * inputs consistent while the user types. After Accept, the ScheduleEntry property reads the
 * controls back into a new entry. Interval and overlap durations are stored as DateTime offsets
 * from 1 January 1900: the constructor decodes each into days, weeks or months, and the getter
 * encodes them the same way. Close is subscribed to the client's connection-timeout event on
 * construction and unsubscribed when the form closes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace ZALVERO.ArchiveCommandClient
{
    public partial class CDialogArchiveEntry : Form
    {
        /// <summary>
        /// The platform's invalid file-name characters, which textBoxName_KeyPress refuses as the
        /// name is typed.
        /// </summary>
        private char[] cFileInvalid = Path.GetInvalidFileNameChars();
        /// <summary>
        /// Stays -1 unless the editing constructor copies an entry's ID; the ScheduleEntry getter
        /// passes it through unchanged.
        /// </summary>
        private int iID = -1;
        private CArchiveCommandClient ArchiveCommandClient;
        private ResourceManager LocRM;
        internal CDialogArchiveEntry(CArchiveCommandClient ArchiveCommandClient)
        {
            // Localise reads every caption from this manager, so it must exist before Localise
            // runs.
            LocRM = new ResourceManager("ZALVERO.ArchiveCommandClient.ArchiveCOmmandClientStrings", typeof(CDialogArchiveEntry).Assembly);
            this.ArchiveCommandClient = ArchiveCommandClient;
            // Lets a connection timeout close the dialog; the matching -= in
            // CDialogArchiveEntry_FormClosing stops the client from keeping a handler for a closed
            // form.
            this.ArchiveCommandClient.evConnectionTimeout += Close;
            // InitializeComponent creates the controls, so it must run before Localise and before
            // any control is filled.
            InitializeComponent();
            Localise();
            // Replaces the icon that InitializeComponent loaded from the form resources.
            Icon = Properties.Resources.tellera_icon;
        }
        internal CDialogArchiveEntry(CArchiveCommandClient ArchiveCommandClient, TELLERAArchiveService.CScheduleEntry ScheduleEntry)
        {
            LocRM = new ResourceManager("ZALVERO.ArchiveCommandClient.ArchiveCOmmandClientStrings", typeof(CDialogArchiveEntry).Assembly);
            this.ArchiveCommandClient = ArchiveCommandClient;
            this.ArchiveCommandClient.evConnectionTimeout += Close;
            InitializeComponent();
            Localise();
            iID = ScheduleEntry.ID;
            textBoxName.Text = ScheduleEntry.ScheduleName;
            // DateTime.MinValue marks an unset run time. The picker rejects dates below its
            // MinDate, so in that case it keeps its default value.
            if (ScheduleEntry.NextScheduledRun != DateTime.MinValue)
            {
                dateTimePickerNestRun.Value = ScheduleEntry.NextScheduledRun;
            }

            checkBoxArchive.Checked = ScheduleEntry.Archive;
            // Setting checkBoxArchive first fires checkBoxArchive_CheckedChanged, which unchecks
            // and disables this box when archiving. This line may then check it again, but the
            // getter ANDs it with Archive being false.
            checkBoxOverwriteFile.Checked = ScheduleEntry.OverwriteFile;
            // DateTime.MinValue means no interval. Checking the box fires
            // checkBoxInteval_CheckedChanged, which enables the three interval boxes before they
            // are filled.
            if (ScheduleEntry.ScheduleInterval != DateTime.MinValue)
            {
                checkBoxInteval.Checked = true;
                // A DateTime month is always 1 to 12, so this test reduces to falling on the first
                // of a month. For example, 1900-04-01 gives (0 * 12 + 4) - 1 = 3 months, and
                // 1901-01-01 gives 12.
                if (ScheduleEntry.ScheduleInterval.Month > 0 && ScheduleEntry.ScheduleInterval.Day == 1)
                {
                    maskedTextBoxIntMonths.Text = ((((ScheduleEntry.ScheduleInterval.Year - 1900) * 12) + ScheduleEntry.ScheduleInterval.Month) - 1).ToString();
                }
                else if (((ScheduleEntry.ScheduleInterval - new DateTime(1900, 1, 1)).TotalDays % 7) == 0)
                {
                    // For example, 1900-01-22 is 21 days past the base; 21 % 7 == 0, so it shows 3
                    // weeks.
                    maskedTextBoxIntWeeks.Text = ((ScheduleEntry.ScheduleInterval - new DateTime(1900, 1, 1)).TotalDays / 7).ToString();
                }
                else
                {
                    // For example, 1900-01-04 shows 3 days. Writing this text fires the box's
                    // TextChanged handler, which clears the other two units.
                    maskedTextBoxIntDays.Text = (ScheduleEntry.ScheduleInterval - new DateTime(1900, 1, 1)).TotalDays.ToString();
                }
            }
            // The overlap is decoded by the same month, week, then day rule as the interval.
            if (ScheduleEntry.ArchiveOverlap != DateTime.MinValue)
            {
                checkBoxOverlap.Checked = true;
                if (ScheduleEntry.ArchiveOverlap.Month > 0 && ScheduleEntry.ArchiveOverlap.Day == 1)
                {
                    maskedTextBoxOverlapMonths.Text = ((((ScheduleEntry.ArchiveOverlap.Year - 1900) * 12) + ScheduleEntry.ArchiveOverlap.Month) - 1).ToString();
                }
                else if (((ScheduleEntry.ArchiveOverlap - new DateTime(1900, 1, 1)).TotalDays % 7) == 0)
                {
                    maskedTextBoxOverlapWeeks.Text = ((ScheduleEntry.ArchiveOverlap - new DateTime(1900, 1, 1)).TotalDays / 7).ToString();
                }
                else
                {
                    maskedTextBoxOverlapDays.Text = (ScheduleEntry.ArchiveOverlap - new DateTime(1900, 1, 1)).TotalDays.ToString();
                }
            }
        }
        /// <summary>
        /// Replaces the designer's placeholder captions ("n", "button1" and the like) with resource
        /// strings.
        /// </summary>
        private void Localise()
        {
            buttonAccept.Text = LocRM.GetString("Accept");
            buttonCancel.Text = LocRM.GetString("Cancel");
            checkBoxArchive.Text = LocRM.GetString("DAEIsArchve");
            checkBoxInteval.Text = LocRM.GetString("DAEInterval");
            checkBoxOverlap.Text = LocRM.GetString("DAEOverlap");
            checkBoxOverwriteFile.Text = LocRM.GetString("DAEOverwriteFile");
            labelDays.Text = LocRM.GetString("DAEDays");
            labelMonths.Text = LocRM.GetString("DAEMonths");
            labelName.Text = LocRM.GetString("DAEName");
            labelNextRun.Text = LocRM.GetString("DAENextRun");
            labelWeeks.Text = LocRM.GetString("DAEWeeks");
            Text = LocRM.GetString("DAEArchiveEntry");
        }
        /// <summary>
        /// Typing in one unit clears the other two in the row, so at most one unit holds a value.
        /// Unparseable text is reset to "00".
        /// Mono's Text, read inside TextChanged, still holds the prompt of an unfilled place ("1_"), so it is trimmed first.
        /// </summary>
        private void maskedTextBoxIntDays_TextChanged(object sender, EventArgs e)
        {
            int iVal;
            if (int.TryParse(maskedTextBoxIntDays.Text.TrimEnd(maskedTextBoxIntDays.PromptChar), out iVal) == true)
            {
                if (iVal > 0) maskedTextBoxIntMonths.Text = maskedTextBoxIntWeeks.Text = "00";
                if (iVal > 365)
                {
                    maskedTextBoxIntDays.Text = "00";
                    maskedTextBoxIntMonths.Text = "12";
                }
            }
            else
            {
                maskedTextBoxIntDays.Text = "00";
            }
        }
        /// <summary>
        /// Mirrors the days handler, but caps the value at 52. More than 52 weeks becomes 12
        /// months. Writing "00" into the other boxes re-enters their handlers, which parse 0 and so
        /// change nothing further.
        /// </summary>
        private void maskedTextBoxIntWeeks_TextChanged(object sender, EventArgs e)
        {
            int iVal;
            if (int.TryParse(maskedTextBoxIntWeeks.Text.TrimEnd(maskedTextBoxIntWeeks.PromptChar), out iVal) == true)
            {
                if (iVal > 0) maskedTextBoxIntDays.Text = maskedTextBoxIntMonths.Text = "00";
                if (iVal > 52)
                {
                    maskedTextBoxIntWeeks.Text = "00";
                    maskedTextBoxIntMonths.Text = "12";
                }
            }
            else
            {
                maskedTextBoxIntWeeks.Text = "00";
            }
        }
        /// <summary>
        /// A value over 12 is overwritten with "12", which re-enters this handler once with a value
        /// that passes.
        /// </summary>
        private void maskedTextBoxIntMonths_TextChanged(object sender, EventArgs e)
        {
            int iVal;
            if (int.TryParse(maskedTextBoxIntMonths.Text.TrimEnd(maskedTextBoxIntMonths.PromptChar), out iVal) == true)
            {
                if (iVal > 0) maskedTextBoxIntDays.Text = maskedTextBoxIntWeeks.Text = "00";
                if (iVal > 12)
                {
                    maskedTextBoxIntMonths.Text = "12";
                }
            }
            else
            {
                maskedTextBoxIntMonths.Text = "00";
            }
        }
        /// <summary>
        /// The overlap row follows the interval row's rules. More than 365 days becomes 12 months.
        /// </summary>
        private void maskedTextBoxOverlapDays_TextChanged(object sender, EventArgs e)
        {
            int iVal;
            if (int.TryParse(maskedTextBoxOverlapDays.Text.TrimEnd(maskedTextBoxOverlapDays.PromptChar), out iVal) == true)
            {
                if (iVal > 0) maskedTextBoxOverlapWeeks.Text = maskedTextBoxOverlapMonths.Text = "00";
                if (iVal > 365)
                {
                    maskedTextBoxOverlapDays.Text = "00";
                    maskedTextBoxOverlapMonths.Text = "12";
                }
            }
            else
            {
                maskedTextBoxOverlapDays.Text = "00";
            }
        }
        /// <summary>
        /// More than 52 overlap weeks becomes 12 months; a nonzero value clears the overlap days
        /// and months.
        /// </summary>
        private void maskedTextBoxOverlapWeeks_TextChanged(object sender, EventArgs e)
        {
            int iVal;
            if (int.TryParse(maskedTextBoxOverlapWeeks.Text.TrimEnd(maskedTextBoxOverlapWeeks.PromptChar), out iVal) == true)
            {
                if (iVal > 0) maskedTextBoxOverlapDays.Text = maskedTextBoxOverlapMonths.Text = "00";
                if (iVal > 52)
                {
                    maskedTextBoxOverlapWeeks.Text = "00";
                    maskedTextBoxOverlapMonths.Text = "12";
                }
            }
            else
            {
                maskedTextBoxOverlapWeeks.Text = "00";
            }
        }
        /// <summary>
        /// Overlap months are capped at 12; a nonzero value clears the overlap days and weeks.
        /// </summary>
        private void maskedTextBoxOverlapMonths_TextChanged(object sender, EventArgs e)
        {
            int iVal;
            if (int.TryParse(maskedTextBoxOverlapMonths.Text.TrimEnd(maskedTextBoxOverlapMonths.PromptChar), out iVal) == true)
            {
                if (iVal > 0) maskedTextBoxOverlapDays.Text = maskedTextBoxOverlapWeeks.Text = "00";
                if (iVal > 12)
                {
                    maskedTextBoxOverlapMonths.Text = "12";
                }
            }
            else
            {
                maskedTextBoxOverlapMonths.Text = "00";
            }
        }
        /// <summary>
        /// Disabling the boxes keeps their text, but the getter ignores them while this box is
        /// unchecked.
        /// </summary>
        private void checkBoxInteval_CheckedChanged(object sender, EventArgs e)
        {
            maskedTextBoxIntDays.Enabled = maskedTextBoxIntWeeks.Enabled = maskedTextBoxIntMonths.Enabled = checkBoxInteval.Checked;
        }
        /// <summary>
        /// Also reached when checkBoxArchive_CheckedChanged unchecks the overlap, which disables
        /// the three overlap boxes.
        /// </summary>
        private void checkBoxOverlap_CheckedChanged(object sender, EventArgs e)
        {
            maskedTextBoxOverlapDays.Enabled = maskedTextBoxOverlapWeeks.Enabled = maskedTextBoxOverlapMonths.Enabled = checkBoxOverlap.Checked;
        }
        /// <summary>
        /// Close ends ShowDialog with the Cancel result.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        /// <summary>
        /// Pressing Enter also runs this handler, because the form's AcceptButton is buttonAccept.
        /// A blank name returns early and leaves the dialog open.
        /// </summary>
        private void buttonAccept_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(textBoxName.Text) == true)
            {
                MessageBox.Show(LocRM.GetString("DAENoNameWarn"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // An all-zero row unchecks the interval, so the getter skips it instead of encoding
            // AddMonths(0), which is 1900-01-01 itself.
            if ((int.Parse(maskedTextBoxIntDays.Text) == 0) && (int.Parse(maskedTextBoxIntWeeks.Text) == 0) && (int.Parse(maskedTextBoxIntMonths.Text) == 0))
            {
                checkBoxInteval.Checked = false;
            }
            if ((int.Parse(maskedTextBoxOverlapDays.Text) == 0) && (int.Parse(maskedTextBoxOverlapWeeks.Text) == 0) && (int.Parse(maskedTextBoxOverlapMonths.Text) == 0))
            {
                checkBoxOverlap.Checked = false;
            }
            // buttonAccept has no DialogResult set in the designer, so it is set here before
            // closing.
            DialogResult = DialogResult.OK;
            Close();
        }
        /// <summary>
        /// Each read builds a fresh entry from the controls as they stand; reading does not change
        /// the form.
        /// </summary>
        public TELLERAArchiveService.CScheduleEntry ScheduleEntry
        {
            get
            {
                TELLERAArchiveService.CScheduleEntry Result = new TELLERAArchiveService.CScheduleEntry();
                Result.ID = iID;
                Result.Archive = checkBoxArchive.Checked;
                // Overwrite is reported only when archiving is off, even if the box was checked by
                // the constructor.
                Result.OverwriteFile = checkBoxOverwriteFile.Checked && checkBoxArchive.Checked == false;
                // Days take precedence over weeks, and weeks over months, though the TextChanged
                // handlers leave at most one unit nonzero. For example, weeks "03" becomes
                // AddDays(21), which is 1900-01-22.
                if (checkBoxOverlap.Checked == true)
                {
                    if (int.Parse(maskedTextBoxOverlapDays.Text) > 0)
                    {
                        Result.ArchiveOverlap = new DateTime(1900, 1, 1).AddDays(int.Parse(maskedTextBoxOverlapDays.Text));
                    }
                    else if (int.Parse(maskedTextBoxOverlapWeeks.Text) > 0)
                    {
                        Result.ArchiveOverlap = new DateTime(1900, 1, 1).AddDays(int.Parse(maskedTextBoxOverlapWeeks.Text) * 7);
                    }
                    else
                    {
                        // For example, months "03" becomes 1900-04-01, which the constructor
                        // decodes back as 3 months.
                        Result.ArchiveOverlap = new DateTime(1900, 1, 1).AddMonths(int.Parse(maskedTextBoxOverlapMonths.Text));
                    }
                }
                // When this box is unchecked, ScheduleInterval is left unassigned on the new
                // entry.
                if (checkBoxInteval.Checked == true)
                {
                    if (int.Parse(maskedTextBoxIntDays.Text) > 0)
                    {
                        Result.ScheduleInterval = new DateTime(1900, 1, 1).AddDays(int.Parse(maskedTextBoxIntDays.Text));
                    }
                    else if (int.Parse(maskedTextBoxIntWeeks.Text) > 0)
                    {
                        Result.ScheduleInterval = new DateTime(1900, 1, 1).AddDays(int.Parse(maskedTextBoxIntWeeks.Text) * 7);
                    }
                    else
                    {
                        Result.ScheduleInterval = new DateTime(1900, 1, 1).AddMonths(int.Parse(maskedTextBoxIntMonths.Text));
                    }
                }
                // The picker value is taken even if the constructor left it at its default.
                Result.NextScheduledRun = dateTimePickerNestRun.Value;
                Result.ScheduleName = textBoxName.Text;
                return Result;
            }
        }
        private void textBoxName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // At 50 characters every key except backspace (char 8) is swallowed. Below that, only
            // printable characters found in cFileInvalid are refused.
            if (((textBoxName.Text.Length >= 50) && (e.KeyChar != 8)) || (((char.IsControl(e.KeyChar) == false) && (cFileInvalid.Contains(e.KeyChar) == true)) && (e.KeyChar != 8)))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Archive and overwrite exclude each other in the UI, and overlap is offered only while
        /// archiving.
        /// </summary>
        private void checkBoxArchive_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxArchive.Checked == true)
            {
                checkBoxOverwriteFile.Checked = checkBoxOverwriteFile.Enabled = false;
                checkBoxOverlap.Enabled = true;
            }
            else
            {
                checkBoxOverwriteFile.Enabled = true;
                // Unchecking the overlap fires checkBoxOverlap_CheckedChanged, which disables the
                // overlap boxes.
                checkBoxOverlap.Checked = checkBoxOverlap.Enabled = false;
            }
        }

        private void CDialogArchiveEntry_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close path, including a close triggered by the timeout event itself.
            this.ArchiveCommandClient.evConnectionTimeout -= Close;
        }
    }
}
