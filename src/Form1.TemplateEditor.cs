/*
 * Loads, edits and saves device parameter templates in the grid dataGridViewX5. Each template row
 * holds an id in its row header and, in cells 0 to 10, the name, group, unit, register address,
 * data type, endian, decimal places, multiplier, function code, gain and parameter type. Templates
 * come in from the project dictionary (ModeTemplate), from a CSV file, or as a blank grid
 * (DrawNewModel), and they go out to CSV through SaveTemp or the export menu. ParaCount is shared
 * by every handler and assumes the filled rows run contiguously from row 0. The project import
 * reads a whole project folder gateway by gateway into _Project_Gateway and the rule and device
 * stores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using Newtonsoft.Json;
using WindowsFormsApp2.Dictory;
using System.IO;
using System.Text.RegularExpressions;
using System.Resources;
using WindowsFormsApp2.language;
namespace WindowsFormsApp2
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Writes one stored template back to disk as CSV. The grid only supplies the row count;
        /// every field value is read from _Project_Gateway._dictionary_Device under the current
        /// target gateway and this template name.
        /// </summary>
        private void SaveTemp(string name)
        {
            // The name keeps its extension, so "meter" becomes "meter.csv", which is also the key
            // the template has in the dictionary, matching how ImportCsv keys templates by file
            // name.
            if (!name.Contains(".csv"))
                name += ".csv";
            string gateway = sign.saveTempToGateway;
            int num=0;
            string[] str, str2;
            // Counts the rows that have a header value, stopping at the first row without one, so
            // only the contiguous block of filled rows from the top is counted.
            for (int i = 0; i < this.dataGridViewX5.RowCount; i++)
            {
                if (this.dataGridViewX5.Rows[i].HeaderCell.Value==null)
                {
                    break;
                }
                num++;
            }
            str = new string[num];
            num = 0;
            for (int i = 0; i < this.dataGridViewX5.RowCount; i++)
            {
                if (this.dataGridViewX5.Rows[i].HeaderCell.Value == null)
                {
                    break;
                }
                str[num++] = this.dataGridViewX5.Rows[i].Cells[1].Value?.ToString() + "_" + this.dataGridViewX5.Rows[i].Cells[0].Value?.ToString();
            }
            string templateName = name;
            if (textBox2.Text==null)
            {
                MessageBox.Show(this.L.parameters_filled);
                return;
            }
            // One header line plus one line per counted row.
            str2 = new string[num + 1];
            // The last header field carries the device parameter text from textBox2, which
            // ImportCsv and the grid import read back from the header's last field.
            str2[0] = "id,group,data_name,unit,reg_add,reg_type,endian,dcm,k,fun_num,calc,style," + this.textBox2.Text;
            try
            {
                // The stored message keys are looked up as "1", "2" … up to the row count, so the
                // template's keys must be consecutive from 1; a missing key throws and is reported
                // by the catch below.
                for (int i = 1; i < num + 1; i++)
                {
                    str2[i] += i.ToString() + ",";
                    // The stored data_name is split at its last underscore: "Meter_A_Voltage"
                    // gives text1 "Meter_A" and text2 "Voltage", written as CSV columns 2 and 1,
                    // the reverse of ImportCsv joining column 2 + "_" + column 1.
                    string[] doubleText = _Project_Gateway._dictionary_Device[gateway][templateName]._message[i.ToString()].data_name.Split(new char[] { '_' });
                    string text1 = string.Join("_", doubleText.Take(doubleText.Length - 1));
                    string text2 = doubleText.Last();
                    str2[i] += text2 + ",";
                    str2[i] += text1 + ",";
                    str2[i] += _Project_Gateway._dictionary_Device[gateway][templateName]._message[i.ToString()].unit + ",";
                    str2[i] += _Project_Gateway._dictionary_Device[gateway][templateName]._message[i.ToString()].reg_add + ",";
                    str2[i] += _Project_Gateway._dictionary_Device[gateway][templateName]._message[i.ToString()].reg_type + ",";
                    str2[i] += _Project_Gateway._dictionary_Device[gateway][templateName]._message[i.ToString()].endian + ",";
                    str2[i] += _Project_Gateway._dictionary_Device[gateway][templateName]._message[i.ToString()].dcm + ",";
                    str2[i] += _Project_Gateway._dictionary_Device[gateway][templateName]._message[i.ToString()].k + ",";
                    str2[i] += _Project_Gateway._dictionary_Device[gateway][templateName]._message[i.ToString()].fun_num + ",";
                    str2[i] += _Project_Gateway._dictionary_Device[gateway][templateName]._message[i.ToString()].calc + ",";
                    // Each data line therefore ends with a trailing comma after the style field.
                    str2[i] += _Project_Gateway._dictionary_Device[gateway][templateName]._message[i.ToString()].style + ",";
                }
            }
            catch (Exception e)
            {
                // Any lookup failure shows the exception and returns before any file is touched,
                // so the old file on disk stays as it was.
                MessageBox.Show("failed"+e.ToString());
                return;
            }
            string filename = String.Empty;
            // Gateway templates go to PathSaveUser/Project_{TotalProject}/Gateway_{gateway}/, the
            // same folder names the project import strips back to ids; the "templates" target
            // writes to PathSaveIotTemplate instead.
            if (gateway != "templates")
            {
                PathSaveUserProject = Path.Combine(PathSaveUser, "Project_" + TotalProject);
                Directory.CreateDirectory(PathSaveUserProject);
                string PathSaveUserGateway = Path.Combine(PathSaveUserProject, "Gateway_" + sign.saveTempToGateway);
                Directory.CreateDirectory(PathSaveUserGateway);
                filename = Path.Combine(PathSaveUserGateway, templateName);
            }
            else
            {
                filename = Path.Combine(PathSaveIotTemplate, templateName);
            }
            try
            {
                // The old file is deleted first because the writer below opens in append mode;
                // without the delete the new lines would be added after the old content.
                File.Delete(filename);
            }
            catch(Exception e)
            {
                MessageBox.Show(e.ToString());
                return;
            }
            // UTF-8 without a byte-order mark, so the header's first field reads exactly "id" when
            // ImportCsv splits it.
            UTF8Encoding uTF8Encoding = new UTF8Encoding(false);
            StreamWriter sw = new StreamWriter(filename, true, uTF8Encoding);
            for (int i = 0; i < str2.Length; i++)
            {
                sw.WriteLine(str2[i]);
            }
            sw.Flush();
            sw.Close();
            MessageBox.Show(L.Save_completed);
        }
        //单元格编辑完成事件
        private void dataGridViewX5_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks come in with row index -1 and are ignored.
            if(e.RowIndex>=0)
            {
                // Any completed cell edit marks the template as having unsaved changes.
                template_sign_save = true;
                //选择数据类型
                if (e.ColumnIndex==4)
                {
                    //根据数据定义的类型更改大小端格式
                    string s1 = this._DeviceParaAnalysis.Write_reg_type(dataGridViewX5.Rows[e.RowIndex].Cells[4].Value.ToString());
                    string s2 = ShowDataViewX5(s1, "", e.RowIndex)[1];
                   dataGridViewX5.Rows[e.RowIndex].Cells[5].Value=s2;
                }
            }
        }
        //导出模板csv
        private void 导出CSV模板ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Exports the grid's current cells, not the stored dictionary, to a CSV file the user
            // picks.
            SaveFileDialog openFileDialog = new SaveFileDialog();
            string[] str = new string[ParaCount+1];
            str[0] = "id,group,data_name,unit,reg_add,reg_type,endian,dcm,k,fun_num,calc,style,"+this.textBox2.Text;
            // Walks the first ParaCount rows; every one of their cells must hold a value and the
            // header must parse as a 16-bit unsigned number, otherwise ToString or the conversion
            // throws.
            for (int i = 0; i < ParaCount; i++)
            {
                //参数id
                str[i+1] += Convert.ToUInt16(dataGridViewX5.Rows[i].HeaderCell.Value.ToString()).ToString() + ",";
                //参数名称
                str[i+1] += dataGridViewX5.Rows[i].Cells[0].Value.ToString() + ",";
                //所属分组
                str[i+1] += dataGridViewX5.Rows[i].Cells[1].Value.ToString() + ",";
                //单位设置
                str[i+1] += dataGridViewX5.Rows[i].Cells[2].Value.ToString() + ",";
                //地址设置
                str[i+1] += dataGridViewX5.Rows[i].Cells[3].Value.ToString() + ",";
                //数据类型设置
                string[] r1 = AnalysisData(dataGridViewX5.Rows[i].Cells[4].Value.ToString(), dataGridViewX5.Rows[i].Cells[5].Value.ToString());
                // AnalysisData turns the shown type and endian pair into the two stored reg_type
                // and endian fields.
                str[i+1] += r1[0] + ",";
                str[i+1] += r1[1] + ",";
                //小数点位置
                str[i+1] += _DeviceParaAnalysis.Write_dcm(dataGridViewX5.Rows[i].Cells[6].Value.ToString(), L.sign) + ",";
                //数据倍率
                str[i+1] += _DeviceParaAnalysis.Write_dcm(dataGridViewX5.Rows[i].Cells[7].Value.ToString(), L.sign) + ",";
                //功能码
                str[i+1] += dataGridViewX5.Rows[i].Cells[8].Value.ToString() + ",";
                //增益
                str[i+1] += dataGridViewX5.Rows[i].Cells[9].Value.ToString() + ",";
                //参数类型
                str[i+1] += _DeviceParaAnalysis.Write_style(dataGridViewX5.Rows[i].Cells[10].Value.ToString(), L.sign);
            }
            openFileDialog.Filter = "Excel 文件(*.csv)|*.csv";//设置文件类型
            openFileDialog.RestoreDirectory = true;//设置文件对话框显示之前的目录
            // The lines are built before the dialog opens; cancelling the dialog discards them and
            // writes nothing.
            if (openFileDialog.ShowDialog() == DialogResult.OK)//如果按了确定按钮
            {
                UTF8Encoding uTF8Encoding = new UTF8Encoding(false);
                // Append is false, so an existing file is overwritten; unlike SaveTemp, each line
                // ends without a trailing comma after the style field.
                StreamWriter sw = new StreamWriter(openFileDialog.FileName, false, uTF8Encoding);
                string fileame = openFileDialog.FileName;
                for (int i = 0; i < str.Length; i++)
                {
                    sw.WriteLine(str[i]);
                }
                sw.Flush();
                sw.Close();
                MessageBox.Show(L.File_exported_successfully);
            }
        }
        //导入模板csv
        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            // Replaces the grid contents with the rows of a CSV file. It does not touch the stored
            // project dictionary.
            try
            {
                string path = String.Empty;
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "Excel 文件(*.csv)|*.csv";//设置文件类型
                if (openFileDialog.ShowDialog() == DialogResult.OK)//如果按了确定按钮
                {
                    path = Path.GetFullPath(openFileDialog.FileName);//获取文件全路径（包含文件名称）
                }else
                    return;
                //清空模板
                DrawNewModel();
                // num is the grid row that the next data line fills.
                int num = 0;
                using (StreamReader sr = new StreamReader(path))
                {
                    string line = String.Empty;
                    while ((line = sr.ReadLine()) != null)
                    {
                        // num never exceeds the row count here, so one blank row is appended for
                        // every line read, including the header.
                        if (dataGridViewX5.Rows.Count >= num)
                            dataGridViewX5.Rows.Add(1);
                        string[] ps = new string[11];
                        // All double quotes are removed and the line is split on every comma, so a
                        // quoted field containing a comma becomes several fields. Data lines need
                        // at least 12 fields, because ps[11] is read below.
                        ps = line.Replace("\"", "").Split(',');

                        // Only the header line is recognised, by its first field. Its last field
                        // is the device parameter and goes into textBox2, as ImportCsv reads it.
                        if (ps[0] == "id")
                            textBox2.Text = ps[ps.Length - 1];
                        if (ps[0] != "id")
                        {
                            // ParaCount follows the number of data rows loaded, so the add and
                            // delete handlers continue after them.
                            ParaCount += 1;
                            dataGridViewX5.Rows[num].HeaderCell.Value = ps[0];
                            //参数名称
                            dataGridViewX5.Rows[num].Cells[0].Value = ps[1];
                            //所属分组
                            dataGridViewX5.Rows[num].Cells[1].Value = ps[2];
                            //单位设置
                            dataGridViewX5.Rows[num].Cells[2].Value = ps[3];
                            //地址设置
                            dataGridViewX5.Rows[num].Cells[3].Value = ps[4];
                            //数据类型设置
                            string[] endian = ShowDataViewX5(ps[5], ps[6], num);
                            // ShowDataViewX5 returns the shown data type in [0] and the shown
                            // endian in [1] for this row.
                            dataGridViewX5.Rows[num].Cells[4].Value = endian[0];
                            dataGridViewX5.Rows[num].Cells[5].Value = endian[1];
                            //小数点位置
                            dataGridViewX5.Rows[num].Cells[6].Value = _DeviceParaAnalysis.Read_dcm(ps[7], L.sign);
                            //数据倍率
                            dataGridViewX5.Rows[num].Cells[7].Value = _DeviceParaAnalysis.Read_dcm(ps[8], L.sign);
                            //功能码
                            dataGridViewX5.Rows[num].Cells[8].Value = ps[9];
                            //增益
                            dataGridViewX5.Rows[num].Cells[9].Value = ps[10];
                            //参数类型
                            dataGridViewX5.Rows[num].Cells[10].Value = _DeviceParaAnalysis.Read_style(ps[11], L.sign);       
                            // Rows start read-only after DrawNewModel; loaded rows are made
                            // editable.
                            for (int i = 0; i < 5; ++i)
                            {
                                dataGridViewX5.Rows[num].ReadOnly = false;
                            }
                            num++;
                        }
                    }
                }
            }
            catch (Exception e1)
            {
                // Any failure, such as a short line, shows the exception; rows already filled stay
                // in the grid and ParaCount counts them.
                MessageBox.Show(e1.ToString());
            }
        }
        //新建模板
        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            DrawNewModel();
        }

        /// <summary>
        /// Resets the grid to an empty template: 40 read-only, unnumbered rows with even rows
        /// shaded, and ParaCount at 0.
        /// </summary>
        private void DrawNewModel()
        {
            dataGridViewX5.Rows.Clear();
            // L.sign picks the language of the combo-box lists: false binds the _c lists, true
            // binds the _e lists. The read and write helpers are called with the same flag.
            if(!this.L.sign)
            {
                dataGridViewTextBoxColumn7.DataSource = bitList.ListData_decimal_c;
                dataGridViewComboBoxColumn3.DataSource = bitList.ListData_decimal_c;
                Column28.DataSource = bitList.ListData_yc_c;
            }
            else
            {
                dataGridViewTextBoxColumn7.DataSource = bitList.ListData_decimal_e;
                dataGridViewComboBoxColumn3.DataSource = bitList.ListData_decimal_e;
                Column28.DataSource = bitList.ListData_yc_e;
            }
            dataGridViewX5.Rows.Add(40);
            ParaCount = 0;
            // Sorting is disabled so rows keep their index order, which ParaCount and the
            // sequential header ids depend on.
            for (int i = 0; i < dataGridViewX5.Columns.Count; i++)
            {
                this.dataGridViewX5.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            // Rows stay read-only until a parameter is placed in them; row 0, 2, 4 … get the
            // AliceBlue background.
            for (int i = 0; i < this.dataGridViewX5.RowCount; i++)
            {
                dataGridViewX5.Rows[i].ReadOnly = true;
                for (int j = 0; j < this.dataGridViewX5.ColumnCount; j++)
                {
                    if (i % 2 == 0)
                        this.dataGridViewX5.Rows[i].Cells[j].Style.BackColor = System.Drawing.Color.AliceBlue;
                }
            }
        }
        /// <summary>
        /// Shows a stored template in the grid, one row per message entry, in the order the message
        /// dictionary enumerates its keys.
        /// </summary>
        private void ModeTemplate(string gateway,string template)
        {
            // The grid gets at least 40 rows, or one per message when there are more, so every
            // entry has a row.
            int count = _Project_Gateway._dictionary_Device[gateway][template]._message.Count;
            dataGridViewX5.Rows.Clear();
            if (!this.L.sign)
            {
                dataGridViewTextBoxColumn7.DataSource = bitList.ListData_decimal_c;
                dataGridViewComboBoxColumn3.DataSource = bitList.ListData_decimal_c;
                Column28.DataSource = bitList.ListData_yc_c;
            }
            else
            {
                dataGridViewTextBoxColumn7.DataSource = bitList.ListData_decimal_e;
                dataGridViewComboBoxColumn3.DataSource = bitList.ListData_decimal_e;
                Column28.DataSource = bitList.ListData_yc_e;
            }
            if (count<40)
                dataGridViewX5.Rows.Add(40);
            else
                dataGridViewX5.Rows.Add(count);
            ParaCount = 0;
            for (int i = 0; i < dataGridViewX5.Columns.Count; i++)
            {
                this.dataGridViewX5.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            for (int i = 0; i < this.dataGridViewX5.RowCount; i++)
            {
                dataGridViewX5.Rows[i].ReadOnly = true;
                for (int j = 0; j < this.dataGridViewX5.ColumnCount; j++)
                {
                    if (i % 2 == 0)
                        this.dataGridViewX5.Rows[i].Cells[j].Style.BackColor = System.Drawing.Color.AliceBlue;
                }
            }
            count = 0;

            // TempCheckDataName is rebuilt to hold the full stored data_name of every message in
            // this template.
            TempCheckDataName.Clear();
            textBox2.Text = _Project_Gateway._dictionary_Device[gateway][template].DevicePara;
            foreach (string s in _Project_Gateway._dictionary_Device[gateway][template]._message.Keys)
            {
                TempCheckDataName.Add(_Project_Gateway._dictionary_Device[gateway][template]._message[s].data_name);
                // Only rows that receive a message become editable; the padding rows stay
                // read-only.
                dataGridViewX5.Rows[count].ReadOnly = false;
                //序号
                dataGridViewX5.Rows[count].HeaderCell.Value = s;
                // A data_name such as "Meter_A_Voltage" shows as name "Voltage" and group
                // "Meter_A"; without an underscore the group is empty and the whole text is the
                // name.
                string[] doubleText = _Project_Gateway._dictionary_Device[gateway][template]._message[s].data_name.Split(new char[] { '_' });
                string text1 = string.Join("_", doubleText.Take(doubleText.Length - 1));
                string text2 = doubleText.Last();
                //参数名称
                dataGridViewX5.Rows[count].Cells[0].Value = text2;
                //所属分组
                dataGridViewX5.Rows[count].Cells[1].Value = text1;
                //单位设置
                dataGridViewX5.Rows[count].Cells[2].Value = _Project_Gateway._dictionary_Device[gateway][template]._message[s].unit;
                //地址设置
                dataGridViewX5.Rows[count].Cells[3].Value = _Project_Gateway._dictionary_Device[gateway][template]._message[s].reg_add;
                //数据类型设置
                string[] endian=ShowDataViewX5(_Project_Gateway._dictionary_Device[gateway][template]._message[s].reg_type,_Project_Gateway._dictionary_Device[gateway][template]._message[s].endian,count);
                dataGridViewX5.Rows[count].Cells[4].Value = endian[0];
                dataGridViewX5.Rows[count].Cells[5].Value = endian[1];
                //小数点位置
                dataGridViewX5.Rows[count].Cells[6].Value = _DeviceParaAnalysis.Read_dcm(_Project_Gateway._dictionary_Device[gateway][template]._message[s].dcm, L.sign);
                //数据倍率
                dataGridViewX5.Rows[count].Cells[7].Value = _DeviceParaAnalysis.Read_dcm(_Project_Gateway._dictionary_Device[gateway][template]._message[s].k, L.sign);
                //功能码
                dataGridViewX5.Rows[count].Cells[8].Value = _Project_Gateway._dictionary_Device[gateway][template]._message[s].fun_num;

                //增益
                dataGridViewX5.Rows[count].Cells[9].Value = _Project_Gateway._dictionary_Device[gateway][template]._message[s].calc;
                //参数类型
                dataGridViewX5.Rows[count].Cells[10].Value = _DeviceParaAnalysis.Read_style(_Project_Gateway._dictionary_Device[gateway][template]._message[s].style, L.sign);
                count++; ;
                ParaCount++;
            }
        }


        /// <summary>
        /// Places one parameter with default values in the first free row at index ParaCount.
        /// </summary>
        private void 新增参数ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Stops at 1000 parameters.
            if (ParaCount >= 1000)
            {
                MessageBox.Show(L.maximum_200);
                return;
            }
            // Defaults are written into cells 0 to 10 in array order, with the texts for the shown
            // language.
            string[] str = new string[11];
            if (!L.sign)
            {
                str[0] = "1";
                str[1] = "参数";
                str[2] = "";
                str[3] = "0";
                str[4] = "Uint16";
                str[5] = "H2H1";
                str[6] = "无小数位";
                str[7] = "2位小数";
                str[8] = "3";
                str[9] = "";
                str[10] = "遥测_数";
            }
            else
            {
                str[0] = "1";
                str[1] = "para";
                str[2] = "";
                str[3] = "0";
                str[4] = "Uint16";
                str[5] = "H2H1";
                str[6] = "No decimal";
                str[7] = "2 decimal places";
                str[8] = "3";
                str[9] = "";
                str[10] = "yc_data";
            }
            // A row is appended only when the grid has no row at index ParaCount.
            if (dataGridViewX5.Rows.Count <= ParaCount)
                dataGridViewX5.Rows.Add(1);
            dataGridViewX5.Rows[ParaCount].ReadOnly = false;
            // Row headers are 1-based and follow ParaCount, so ids stay sequential.
            dataGridViewX5.Rows[ParaCount].HeaderCell.Value = (ParaCount + 1).ToString();
            for (int i = 0; i < 11; i++)
                dataGridViewX5.Rows[ParaCount].Cells[i].Value = str[i];
            ParaCount++;
        }

        /// <summary>
        /// Adds up to five default parameters at once after the last filled row.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Capped by the remaining room below 1000 and then by 5: ParaCount 997 gives 3 rows,
            // ParaCount 10 gives 5.
            int batchModelPara = 1000 - ParaCount;
            if (batchModelPara == 0)
            {
                MessageBox.Show(L.maximum_200);
                return;
            }
            if(batchModelPara > 5)
            {
                batchModelPara = 5;
            }
            string[] str = new string[11];
            if (!L.sign)
            {
                str[0] = "1";
                str[1] = "参数";
                str[2] = "";
                str[3] = "0";
                str[4] = "Uint16";
                str[5] = "H2H1";
                str[6] = "无小数位";
                str[7] = "2位小数";
                str[8] = "3";
                str[9] = "";
                str[10] = "遥测_数";
            }
            else
            {
                str[0] = "1";
                str[1] = "para";
                str[2] = "";
                str[3] = "0";
                str[4] = "Uint16";
                str[5] = "H2H1";
                str[6] = "No decimal";
                str[7] = "2 decimal places";
                str[8] = "3";
                str[9] = "";
                str[10] = "yc_data";
            }
            // With 40 rows and ParaCount 38, 40 <= 43 holds, so 5 rows are appended and rows 38 to
            // 42 then exist for the loop below.
            if (dataGridViewX5.Rows.Count <= ParaCount+5)
            {
                if(batchModelPara!=0)
                    dataGridViewX5.Rows.Add(batchModelPara);
            }
            else
            {
                if (dataGridViewX5.Rows.Count - ParaCount < 5)
                {
                    int num = dataGridViewX5.Rows.Count - ParaCount;
                    if (num > 0)
                        dataGridViewX5.Rows.Add(num);
                }
            }
            // Each new row becomes editable, gets the next 1-based id and the same default values.
            for (int i = 0; i < batchModelPara; i++)
            {
                dataGridViewX5.Rows[ParaCount + i].ReadOnly = false;
                dataGridViewX5.Rows[ParaCount + i].HeaderCell.Value = (ParaCount + 1 + i).ToString();
                for (int j = 0; j < 11; j++)
                    dataGridViewX5.Rows[ParaCount+i].Cells[j].Value = str[j];
            }
            ParaCount +=batchModelPara;
        }

        /// <summary>
        /// On a right click, selects the clicked row and cell so the context menu acts on that row.
        /// </summary>
        private void dataGridViewX5_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (e.RowIndex < 0)
                    return;
                int CurCol = e.ColumnIndex;
                if (CurCol == -1)
                    return;
                //先把所有的选中状态清空
                dataGridViewX5.ClearSelection();
                //这一语句是必须的（经测试，弹出菜单不会改变CurrentRow，故，以下代码都是用CurrentRow的）
                dataGridViewX5.Rows[e.RowIndex].Selected = true;
                //获取当前右键点击的单元格
                dataGridViewX5.CurrentCell = dataGridViewX5.Rows[e.RowIndex].Cells[e.ColumnIndex];
                // The context menu's third and fourth items are enabled only when the clicked row
                // has a name in cell 0, and only then is SelRow updated; for an empty row SelRow
                // keeps its previous value.
                if (dataGridViewX5.Rows[e.RowIndex].Cells[0].Value==null)
                {
                    NewModdelPara.Items[2].Enabled = false;
                    NewModdelPara.Items[3].Enabled = false;
                }
                else
                {
                    NewModdelPara.Items[2].Enabled = true;
                    NewModdelPara.Items[3].Enabled = true;
                    SelRow = dataGridViewX5.Rows[e.RowIndex];
                }
            }
        }

        /// <summary>
        /// Removes the selected rows, renumbers the remaining parameters and pads the grid back to
        /// its previous row count.
        /// </summary>
        private void 删除参数ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            int num = 0;
            foreach (DataGridViewRow dataGridViewRow in this.dataGridViewX5.SelectedRows)
            {
                dataGridViewX5.Rows.RemoveAt(dataGridViewRow.Index);
                num++;
            }
            // ParaCount drops by the number of removed rows, and headers 1 … ParaCount are
            // rewritten so ids stay sequential after a gap.
            ParaCount -= num;
            for (int i = 0; i < ParaCount; i++)
                dataGridViewX5.Rows[i].HeaderCell.Value = (i + 1).ToString();
            if (num == 0)
                return;
            // As many blank rows are appended as were removed; this method gives them no read-only
            // flag or shading.
            dataGridViewX5.Rows.Add(num);
        }

        private void toolStripMenuItem16_Click(object sender, EventArgs e)
        {
            this.CreateProject();
        }

        private void toolStripMenuItem28_Click(object sender, EventArgs e)
        {
            // The "templates" target makes SaveTemp write into PathSaveIotTemplate rather than a
            // gateway folder.
            sign.saveTempToGateway = "templates";
            ParaCount = 0;
            // The mode page is set up only once, guarded by show_page_mode; page 7 is shown on
            // every call.
            if (!show_page_mode)
            {
                ShowModepage();
                show_page_mode = true;
            }
            ShowPage(7);
            DrawNewModel();
            textBox1.Text = "";
            treeView3.ExpandAll();
            template_name = "";
        }

        private void toolStripMenuItem31_Click(object sender, EventArgs e)
        {
            Forwarding_scheme_Basic forwarding_Scheme_Basic = new Forwarding_scheme_Basic(true,this.L.sign);
            forwarding_Scheme_Basic.StartPosition = FormStartPosition.CenterParent;
            forwarding_Scheme_Basic.ShowDialog();
            // The transfer view is redrawn after the modal dialog closes so it shows any changes
            // made there.
            DrawShowTranNow();
        }

        private void toolStripMenuItem27_Click(object sender, EventArgs e)
        {
            // Same as the handler above, except that page 7 is shown only the first time the mode
            // page is set up.
            sign.saveTempToGateway = "templates";
            if (!show_page_mode)
            {
                ShowModepage();
                ShowPage(7);
                show_page_mode = true;
            }
            treeView3.ExpandAll();
            DrawNewModel();
            textBox1.Text = "";
            template_name = "";
        }

        /// <summary>
        /// 工程模板
        /// </summary>
        /// <param name="name">网关ID</param>
        /// <param name="_dic">网关工程文件</param>
        private void ImportCsv(string name,Dictionary<string,string> _dic)
        {
            // Creates an empty template map for a gateway id not yet known.
            if (!_Project_Gateway._dictionary_Device.ContainsKey(name))
            {
                Dictionary<string, Device_parameter_list> dictionary = new Dictionary<string, Device_parameter_list>();
                _Project_Gateway._dictionary_Device.Add(name, dictionary);
            }
            foreach (string s in _dic.Keys)
            {
                // Every file whose name contains "csv" anywhere is read as a template, keyed by
                // its file name with extension.
                if (s.Contains("csv"))
                {
                    int num = 0;
                    string csvStr = "";
                    try
                    {
                        string path = _dic[s];
                        string templat = s;
                        // An existing template with the same key is removed, so importing replaces
                        // it rather than merging.
                        if (_Project_Gateway._dictionary_Device[name].ContainsKey(s))
                        {
                            _Project_Gateway._dictionary_Device[name].Remove(s);   //存在相同的 替换
                        }
                        {
                            Dictionary<string, Device_message> device_Message = new Dictionary<string, Device_message>();
                            // UTF-8, as SaveTemp and the project save write the templates.
                            using (StreamReader sr = new StreamReader(path, Encoding.UTF8))
                            {
                                string line;
                                while ((line = sr.ReadLine()) != null)
                                {
                                    // num is the 1-based number of the line being read and csvStr
                                    // the last non-empty line, both shown in the error message.
                                    num++;
                                    if (line != "")
                                    {
                                        csvStr = line;
                                        string[] text = line.Replace("\"", "").Split(',');
                                        string headName = text[0];
                                        // Column 2 and column 1 are joined as "column2_column1":
                                        // the line "5,Voltage,Meter,…" gives key "5" and data_name
                                        // "Meter_Voltage". A line with fewer than 3 fields throws
                                        // here and aborts this template.
                                        string dataName= text[2] +"_"+ text[1];
                                        string DevicePara = string.Empty;
                                        // The header line registers the template with the message
                                        // dictionary and takes its last field as the device
                                        // parameter.
                                        if (headName=="id")
                                        {
                                            DevicePara = text[text.Length - 1];
                                            _Project_Gateway.Create_projct_Device(name, s, device_Message, DevicePara);
                                        }
                                        // Data lines with fewer than 12 fields are skipped without
                                        // a message; fields after index 11 are ignored.
                                        if (text.Length >= 12 && headName != "id")
                                        {
                                            // strings[0] is the data name and strings[1..9] are
                                            // CSV fields 3 to 11: unit, reg_add, reg_type, endian,
                                            // dcm, k, fun_num, calc and style.
                                            string[] strings = new string[10];
                                            strings[0] = dataName;
                                            for(int i=0;i<9;i++)
                                                strings[i+1] = text[i+3];
                                            _Project_Gateway.Add_Gateway_device_para(name, s, headName, strings);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // On failure the partly loaded template is removed, so no half-read
                        // template remains in the dictionary.
                        if (_Project_Gateway._dictionary_Device[name].ContainsKey(s))
                        {
                            _Project_Gateway._dictionary_Device[name].Remove(s);   //存在相同的 替换
                        }
                        MessageBox.Show("Import local template failed \r\n\r\nTemplate Name:" + s + "\r\n\r\n error line:" + num.ToString() + "\r\n\r\n error message:" + csvStr);
                    }
                }
            }
        }

        //导入
        private void toolStripMenuItem17_Click(object sender, EventArgs e)
        {
            // Loads a saved project: the user picks a project folder, then every gateway found in
            // it is read from its JSON and CSV files.
            DirectoryInfo folder = new DirectoryInfo(PathSaveUser);
            //获取该目录下所有项目文件夹
            DirectoryInfo[] direction = folder.GetDirectories();
            //总工程路径
            Dictionary<string, Dictionary<string, string>> _dic_total_Dir = new Dictionary<string, Dictionary<string, string>>();
            // When PathSaveUser has no subfolders, no selection dialog is shown and PathSaveUser
            // itself is scanned as the project folder.
            if (direction.Length != 0)
            {
                SelectProject selectProject = new SelectProject(direction, this.L.sign);
                selectProject.StartPosition = FormStartPosition.CenterParent;
                selectProject.ShowDialog();
                // When the template tab layout is active, the project tabs are put back and the
                // template tab is removed before anything else.
                if (!tabControl3.TabPages.Contains(tabPage1))
                {
                    tabControl3.TabPages.Add(tabPage1);
                    tabControl3.TabPages.Add(tabPage2);
                    tabControl3.TabPages.Add(tabPage4);
                    tabControl3.TabPages.Add(tabPage5);
                    tabControl3.TabPages.Remove(tabPage3);
                    show_page_mode = false;
                    ShowPage(1);
                }
                // An empty selection ends the import after the tabs are restored and before
                // anything is cleared.
                if (selectProject.name == "")
                {
                    return;
                }
                string _path = direction[selectProject.row].FullName;
                //更改为子目录的项目                
                folder = new DirectoryInfo(_path);
                direction = folder.GetDirectories();
                PathSaveUserProject = _path;
            }
            
            //清空网关数据和模板数据
            sign.cleardictionary = true;
            sign.dic_pathgateway.Clear();
            InitProject();
            string Gateway = "";
            // A folder named "FileDownloadFromWeb" holds a single gateway's files directly; its
            // gateway id is read from SYS.json's confName.
            if (folder.Name == "FileDownloadFromWeb")
            {
                string[] text = Directory.GetFiles(folder.FullName);
                if (text.Length != 0)
                {
                    if (File.Exists(Path.Combine(folder.FullName, "SYS.json")))
                    {
                        Root root = (Root)JsonConvert.DeserializeObject(GetFromPath(Path.Combine(folder.FullName, "SYS.json")), typeof(Root));
                        Gateway = root.headInfo.confName;
                        Dictionary<string, string> temp = new Dictionary<string, string>();
                        foreach (System.IO.FileInfo fileInfo in folder.GetFiles())
                        {
                            temp.Add(fileInfo.Name, fileInfo.FullName);
                        }
                        _dic_total_Dir.Add(Gateway, temp);
                        InitDev.Init(Gateway);
                        var dictionary = new RuleRoot();
                        if (dic_Ruledata.dic_ruledata.ContainsKey(Gateway))
                        {
                            dic_Ruledata.dic_ruledata.Remove(Gateway);
                        }
                        // Any earlier rule set for this gateway is removed first, because
                        // Dictionary.Add throws on a duplicate key.
                        dic_Ruledata.dic_ruledata.Add(Gateway, dictionary);
                    }
                    else
                    {
                        Console.WriteLine(this.L.file_doesnot_exist);
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(this.L.NoFile);
                    return;
                }
            }
            else
            {
                for (int i = 0; i < direction.Length; i++)
                {
                    // Any subfolder whose name contains "Gateway" is taken as a gateway:
                    // "Gateway_12" becomes id "12", matching the folder names SaveTemp writes.
                    if (direction[i].Name.Contains("Gateway"))
                    {
                        //是网关
                        Gateway = direction[i].Name.Replace("Gateway_", "");
                        Dictionary<string, string> temp = new Dictionary<string, string>();
                        foreach (System.IO.FileInfo fileInfo in direction[i].GetFiles())
                        {
                            temp.Add(fileInfo.Name, fileInfo.FullName);
                        }
                        // A gateway folder with no files is still initialised and gets an empty
                        // rule set, but it is not imported below.
                        if (temp.Count > 0)
                            _dic_total_Dir.Add(Gateway, temp);
                        InitDev.Init(Gateway);
                        var dictionary = new RuleRoot();
                        if (dic_Ruledata.dic_ruledata.ContainsKey(Gateway))
                        {
                            dic_Ruledata.dic_ruledata.Remove(Gateway);
                        }
                        dic_Ruledata.dic_ruledata.Add(Gateway, dictionary);
                    }
                }
            }
            int i1 = 0;
            // "Project_3" gives TotalProject "3", the number SaveTemp uses to rebuild the project
            // path.
            TotalProject = folder.Name.Replace("Project_", "");
            foreach (string s in _dic_total_Dir.Keys)
            {
                // Only gateways with a SYS.json are imported; i1 counts those gateways and is
                // passed as the index to the SYS and CLT imports.
                if (_dic_total_Dir[s].ContainsKey("SYS.json"))
                {
                    //尝试取出sys     
                    try
                    {
                        //导入sys
                        ImportSysInfo(i1, GetFromPath(_dic_total_Dir[s]["SYS.json"]), s);
                    }
                    catch(Exception)
                    {
                        MessageBox.Show(this.L.Gateway_Engineering+ "SYS" + this.L.Parsing_failed);
                    }
                    // SYS, CSV, CLT, AUTOPROBE and RULE are imported in this order, each in its
                    // own try, so one failing part shows a message and the rest still load.
                    string _errName = string.Empty;                   
                    try
                    {
                        //导入csv
                        ImportCsv(s, _dic_total_Dir[s]);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(this.L.Gateway_Engineering + "csv" + this.L.Parsing_failed);
                    }
                    try
                    {
                        // CLT.json is looked up without a presence check; a gateway without it
                        // raises KeyNotFoundException, which is shown as a CLT parsing failure.
                        ImportCltInfo(i1, GetFromPath(_dic_total_Dir[s]["CLT.json"]), s);    //导入CLT
                    }
                    catch(Exception)
                    {
                        MessageBox.Show(this.L.Gateway_Engineering + "CLT" + this.L.Parsing_failed);
                    }
                    try
                    {
                        if (_dic_total_Dir[s].ContainsKey("AUTOPROBE.json"))
                            ImportAutoInfo(GetFromPath(_dic_total_Dir[s]["AUTOPROBE.json"]), s);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(this.L.Gateway_Engineering + "AUTOPROBE" + this.L.Parsing_failed);
                    }
                    try
                    {
                        if (_dic_total_Dir[s].ContainsKey("RULE.json"))
                            ImportRuleInfo(GetFromPath(_dic_total_Dir[s]["RULE.json"]), s);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(this.L.rule_parsing_failed);
                    }
                    i1++;
                }
            }
            treeView1.ExpandAll();
            treeView2.ExpandAll();
            // Exactly one of the two "new project" menu items is visible, depending on
            // sign.createProject.
            新建项目ToolStripMenuItem.Visible = !sign.createProject;
            新建项目ToolStripMenuItem1.Visible = sign.createProject;
            tabControl3.SelectedTab = tabPage1;
        }

        /// <summary>
        /// 去掉文件名中的空格，并删掉 "_V1" 或 "_V1.0" 形式的版本号（不区分大小写）
        /// </summary>
        private static string FilterFileName(string fileName)
        {
            // The underscore is optional and the version must end at a word boundary: "Meter
            // V1.2.csv" loses its space, then "V1.2", giving "Meter.csv".
            string pattern = "_?V\\d+(\\.\\d+)?\\b";
            return Regex.Replace(fileName.Replace(" ", ""), pattern, "", RegexOptions.IgnoreCase);
        }
    }
}
