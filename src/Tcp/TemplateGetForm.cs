/*
 * A progress dialog for sending or fetching a set of files, one grid row per file. On load it
 * starts a background thread that raises either the get or the set event, and a timer then polls
 * the shared entries in Form1.dic_GetFileMessage._dicFileInfo to fill each row's percentage and
 * status. The static flags sign_getfile_finish and sign_getfile_cancel are shared with the code
 * running the transfer: the form clears them on load and reads the finish flag on each tick. The
 * button column restarts a single file by resetting its entry and raising the matching "again"
 * event on a new thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using WindowsFormsApp2.Dictory;
using WindowsFormsApp2.language;

namespace WindowsFormsApp2.Tcp
{
    public partial class TemplateGetForm : Form
    {
        /// <summary>
        /// Static and public, so code outside this form sets it once the transfer ends; the timer
        /// only shows completion after it turns true.
        /// </summary>
        static public bool sign_getfile_finish;
        /// <summary>
        /// Set to true only when the user cancels after a failed send of SYS.json; every other
        /// close path leaves it false.
        /// </summary>
        static public bool sign_getfile_cancel;
        public event checklink _checklink;
        /// <summary>
        /// Must be keyed 0..Count-1, because Draw and ShowProcessbar look entries up by row index.
        /// </summary>
        private Dictionary<int, FileInfo> _dicFile = new Dictionary<int, FileInfo>();
        private language_TemplateGetForm L = new language_TemplateGetForm();
        private bool download = false;
        public TemplateGetForm(Dictionary<int, FileInfo> _dic, bool sign,bool download)
        {
            InitializeComponent();
            // The dictionary passed in replaces this one and is kept by reference, so the caller's
            // entries are what the grid shows.
            _dicFile.Clear();
            this._dicFile = _dic;
            this.L.sign = sign;
            this.download = download;
            Draw();
        }

        /// <summary>
        /// 刷新界面信息
        /// </summary>
        private void Draw()
        {
            // An empty set leaves the grid and the form size as they were.
            if (_dicFile.Count == 0) return;
            this.dataGridViewX1.Rows.Clear();
            this.dataGridViewX1.EditMode = DataGridViewEditMode.EditOnEnter;
            // Adds all rows at once so that row i matches key i.
            this.dataGridViewX1.Rows.Add(_dicFile.Count);
            if (_dicFile.Count > 5)
            {
                // Grows the form by 36 pixels per file, e.g. 8 files give a height of 288; five or
                // fewer keep a fixed 180.
                this.Size = new System.Drawing.Size(this.Width, _dicFile.Count * 36);
            }
            else
            {
                this.Size = new System.Drawing.Size(this.Width, 180);
            }
            for (int i = 0; i < _dicFile.Count; i++)
            {
                this.dataGridViewX1.Rows[i].HeaderCell.Value = (i + 1).ToString();
                this.dataGridViewX1.Rows[i].Cells[0].Value = _dicFile[i].name+ "(" + _dicFile[i].Tbag.ToString() + "KB)";
                if (download)
                    this.dataGridViewX1.Rows[i].Cells[3].Value = L.Retrieve;
                else
                    this.dataGridViewX1.Rows[i].Cells[3].Value = L.Reissue;
            }
        }
        /// <summary>
        /// Subscribe _TranGetFileMessage or _TranSetFileMessage before the form loads, because the
        /// thread invokes the event directly.
        /// </summary>
        private void TemplateGetForm_Load(object sender, EventArgs e)
        {
            // Cleared before the thread starts so a finish left over from an earlier transfer does
            // not end this one at once.
            sign_getfile_finish = false;
            sign_getfile_cancel = false;
            if (download)
            {
                Thread transfer = new Thread(new ThreadStart(() => _TranGetFileMessage.Invoke()));
                transfer.Start();
            }
            else
            {
                Thread transfer = new Thread(new ThreadStart(() => _TranSetFileMessage.Invoke()));
                transfer.Start();
            }
            timer1.Enabled = true;
            if (download)
                this.Text = L.File_Download;
            else
                this.Text = L.File_Send;
            Column1.HeaderText = L.Name;

        }

        // The dialog is closed, not disposed, so its timer stops here; else it would go on polling
        // the shared file entries and answer the next transfer's end with a message of its own.
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            timer1.Enabled = false;
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Each tick refreshes the rows first, then decides the title; until the finish flag is set
        /// the title stays on the in-progress text.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            ShowProcessbar();
            if (!sign_getfile_finish)
            {
                if (download)
                    this.Text = L.In_progress;
                else
                    this.Text = L.In_progress_send;
                return;
            }
            foreach (int key in Form1.dic_GetFileMessage._dicFileInfo.Keys)
            {
                // Any failed entry clears the finish flag again, so the timer keeps polling and
                // the completion text is never shown while an error stands.
                if (Form1.dic_GetFileMessage._dicFileInfo[key].geterror)
                {
                    sign_getfile_finish = false;
                    return;
                }
            }
            if (download)
            {
                this.Text = L.complete;
            }
            else
            {
                this.Text = L.complete_send;
                // For sending, the timer stops before the message box so later ticks cannot raise
                // another box; OK then closes the dialog.
                timer1.Enabled = false;
                if (MessageBox.Show(L.complete_send, L.File_Send, MessageBoxButtons.OK, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    sign_getfile_cancel = false;
                    this.Close();
                }
            }
        }
        /// <summary>
        /// 显示进度条
        /// </summary>
        private void ShowProcessbar()
        {
            // Rebuilds the grid when the row count no longer matches the file count, for example
            // after rows were cleared.
            if (this.dataGridViewX1.Rows.Count != _dicFile.Count)
            {
                Draw();
            }
            for (int i = 0; i < _dicFile.Count; i++)
            {
                float total = Form1.dic_GetFileMessage._dicFileInfo[i].Tbag;
                float bag = Form1.dic_GetFileMessage._dicFileInfo[i].bag;
                this.dataGridViewX1.Rows[i].Cells[0].Value = _dicFile[i].name + "(" + _dicFile[i].Tbag.ToString() + "KB)";
                // Progress is shown only once both the total and the received count are non-zero;
                // otherwise the status cell is blanked.
                if (total != 0 && bag != 0)
                {
                    // The percentage is 100 / total × received; with total 200 and 50 received
                    // this gives 25, and the uint cast drops any fraction.
                    float value = (float)(100.0 / total) * bag;

                    this.dataGridViewX1.Rows[i].Cells[1].Value = (uint)value;
                    
                    // When every part has arrived, an empty message means the file did not exist,
                    // except for AUTOPROBE.json, which counts as a success even when empty.
                    if (total == bag)
                    {
                        int messageLength = Form1.dic_GetFileMessage._dicFileInfo[i].message.Length;
                        if (messageLength != 0)
                        {
                            if (download)
                                this.dataGridViewX1.Rows[i].Cells[2].Value = L.Acquisition_completed;
                            else
                                this.dataGridViewX1.Rows[i].Cells[2].Value = L.Acquisition_completed_send;
                            Form1.dic_GetFileMessage._dicFileInfo[i].getsuccess = true;
                        }
                        else
                        {
                            if (Form1.dic_GetFileMessage._dicFileInfo[i].name != "AUTOPROBE.json")
                            {
                                this.dataGridViewX1.Rows[i].Cells[2].Value = L.file_not_exit;
                            }
                            else
                            {
                                Form1.dic_GetFileMessage._dicFileInfo[i].getsuccess = true;
                                this.dataGridViewX1.Rows[i].Cells[2].Value = L.Acquisition_completed;
                            }
                        }
                    }
                }
                else
                {
                    this.dataGridViewX1.Rows[i].Cells[2].Value = "";
                }
                // A set error flag overrides whatever status this loop wrote for the row.
                if (Form1.dic_GetFileMessage._dicFileInfo[i].geterror)
                {
                    if (download)
                    {
                        this.dataGridViewX1.Rows[i].Cells[2].Value = L.Acquisition_failed;
                    }
                    else
                    {
                        // A failed send of SYS.json stops the timer and asks the user: Cancel sets
                        // the cancel flag and closes the dialog, while OK resends index 0.
                        if(Form1.dic_GetFileMessage._dicFileInfo[i].name == "SYS.json")
                        {
                            timer1.Enabled = false;
                            if (MessageBox.Show(L.Sending_file_failed_SYS, "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                            {
                                sign_getfile_cancel = true;
                                this.Close();
                                return;
                            }
                            sign_getfile_finish = false;
                            // Resets entry and row 0 before resending, so the next ticks show no
                            // progress until new parts arrive.
                            Form1.dic_GetFileMessage._dicFileInfo[0].bag = 0;
                            this.dataGridViewX1.Rows[0].Cells[2].Value = "";
                            this.dataGridViewX1.Rows[0].Cells[1].Value = 0;
                            Thread transfer = new Thread(new ThreadStart(() => _TranSetFileMessageAgain.Invoke(0)));
                            transfer.Start();
                            timer1.Enabled = true;
                            return;
                        }
                        this.dataGridViewX1.Rows[i].Cells[2].Value = L.Acquisition_failed_send;
                    }
                }
            }
        }
        #region 重新获取
        public event TranGetFileMessage _TranGetFileMessage;
        public event TranGetFileMessageAgain _TranGetFileMessageAgain;
        public event TranSetFileMessage _TranSetFileMessage;
        public event TranSetFileMessageAgain _TranSetFileMessageAgain;
        /// <summary>
        /// Column 3 is the retry button; clicks on headers (row −1) or other columns only redraw
        /// the grid.
        /// </summary>
        private void dataGridViewX1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            Draw();
            if (e.RowIndex >= 0)
            {
                if (e.ColumnIndex == 3)
                {
                    sign_getfile_finish = false;
                    timer1.Enabled = true;
                    // Setting the received count to 0 makes ShowProcessbar blank the row's status
                    // until the resend reports progress again.
                    Form1.dic_GetFileMessage._dicFileInfo[e.RowIndex].bag = 0;
                    this.dataGridViewX1.Rows[e.RowIndex].Cells[2].Value = "";
                    this.dataGridViewX1.Rows[e.RowIndex].Cells[1].Value = 0;
                    if (download)
                    {
                        // The download retry passes the row index together with the cell text,
                        // which is the file name followed by its size in KB.
                        Thread transfer = new Thread(new ThreadStart(() => _TranGetFileMessageAgain.Invoke(e.RowIndex, this.dataGridViewX1.Rows[e.RowIndex].Cells[0].Value.ToString())));
                        transfer.Start();
                    }
                    else
                    {
                        Thread transfer = new Thread(new ThreadStart(() => _TranSetFileMessageAgain.Invoke(e.RowIndex)));
                        transfer.Start();
                    }
                }
            }
        }
        #endregion
    }
}
