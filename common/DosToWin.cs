using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace common
{
    /// <summary>
    /// Converts MSDOS OEM format files to windows files.
    /// </summary>
    public class DosToWin
    {
        /// <summary>
        /// Never assigned in the shown code; the file is read whole into allBytes instead, so
        /// closeFile swallows the resulting exception.
        /// </summary>
        BinaryReader binReader;
        Byte[] allBytes;
        public charDetail[] chars;
        string delimiterStr = "";
        /// <summary>
        /// Read cursor into allBytes, shared by getNextRecord and hasNextRecord; openFileForRead
        /// resets it to 0, so only one file can be read at a time per instance.
        /// </summary>
        int pos;
        string inFileName = "";

        /// <summary>
        /// Constructor.
        /// </summary>
        public DosToWin()
        {
            // One entry per possible byte value, so any byte can index the table directly without
            // a range check.
            chars = new charDetail[256];
            for (int i = 0; i < 256; i++)
            {
                chars[i] = new charDetail();
                chars[i].bCode = (byte)i;
                chars[i].hasEqual = false;
            }

            // Only entries with hasEqual set are remapped; every other byte falls through to the
            // rules in getChar.
            chars[32].equal = " ";
            chars[32].hasEqual = true;

            // Parentheses are swapped because getStr reverses the order of non-digit text, and
            // mirroring them keeps each pair facing the right way after reversal.
            chars[40].equal = ")";
            chars[40].hasEqual = true;
            chars[41].equal = "(";
            chars[41].hasEqual = true;

            chars[44].equal = "،";
            chars[44].hasEqual = true;




            // Bytes 128 to 137 are this encoding's digits 0 to 9; getStr treats them as digits and
            // keeps their runs in reading order.
            chars[128].equal = "0";
            chars[128].hasEqual = true;

            chars[129].equal = "1";
            chars[129].hasEqual = true;

            chars[130].equal = "2";
            chars[130].hasEqual = true;

            chars[131].equal = "3";
            chars[131].hasEqual = true;

            chars[132].equal = "4";
            chars[132].hasEqual = true;

            chars[133].equal = "5";
            chars[133].hasEqual = true;

            chars[134].equal = "6";
            chars[134].hasEqual = true;

            chars[135].equal = "7";
            chars[135].hasEqual = true;

            chars[136].equal = "8";
            chars[136].hasEqual = true;

            chars[137].equal = "9";
            chars[137].hasEqual = true;

            chars[138].equal = "،";
            chars[138].hasEqual = true;

            chars[139].hasEqual = true;
            chars[139].equal = "ـ";

            chars[140].hasEqual = true;
            chars[140].equal = "؟";

            chars[141].hasEqual = true;
            chars[141].equal = "آ";

            chars[142].hasEqual = true;
            chars[142].equal = "ئ";

            chars[143].hasEqual = true;
            chars[143].equal = "ء";

            chars[144].hasEqual = true;
            chars[144].equal = "ا";

            chars[145].hasEqual = true;
            chars[145].equal = "ا";

            chars[146].hasEqual = true;
            // Several codes map to a letter followed by a space, while a neighbouring code maps to
            // the same letter alone. Inner spaces this produces survive into the output, because
            // getStr trims only the ends.
            chars[146].equal = "ب ";

            chars[147].hasEqual = true;
            chars[147].equal = "ب";

            chars[148].hasEqual = true;
            chars[148].equal = "پ ";

            chars[149].hasEqual = true;
            chars[149].equal = "پ";

            chars[150].hasEqual = true;
            chars[150].equal = "ت ";

            chars[151].hasEqual = true;
            chars[151].equal = "ت";

            chars[152].hasEqual = true;
            chars[152].equal = "ث ";

            chars[153].hasEqual = true;
            chars[153].equal = "ث";

            chars[154].hasEqual = true;
            chars[154].equal = "ج ";

            chars[155].hasEqual = true;
            chars[155].equal = "ج";

            chars[156].hasEqual = true;
            chars[156].equal = "چ ";

            chars[157].hasEqual = true;
            chars[157].equal = "چ";

            chars[158].hasEqual = true;
            chars[158].equal = "ح ";

            chars[159].hasEqual = true;
            chars[159].equal = "ح";


            chars[160].hasEqual = true;
            chars[160].equal = "خ ";

            chars[161].hasEqual = true;
            chars[161].equal = "خ";

            chars[162].hasEqual = true;
            chars[162].equal = "د";

            chars[163].hasEqual = true;
            chars[163].equal = "ذ";

            chars[164].hasEqual = true;
            chars[164].equal = "ر";

            chars[165].hasEqual = true;
            chars[165].equal = "ز";

            chars[166].hasEqual = true;
            chars[166].equal = "ژ";

            chars[167].hasEqual = true;
            chars[167].equal = "س ";

            chars[168].hasEqual = true;
            chars[168].equal = "س";

            chars[169].hasEqual = true;
            chars[169].equal = "ش ";

            chars[170].hasEqual = true;
            chars[170].equal = "ش";

            chars[171].hasEqual = true;
            // The space in this entry comes before the letter, unlike the other letter-plus-space
            // entries.
            chars[171].equal = " ص";

            chars[172].hasEqual = true;
            chars[172].equal = "ص";

            chars[173].hasEqual = true;
            chars[173].equal = "ض ";

            chars[174].hasEqual = true;
            chars[174].equal = "ض";

            chars[175].hasEqual = true;
            chars[175].equal = "ط";




            chars[224].hasEqual = true;
            chars[224].equal = "ظ";

            chars[225].hasEqual = true;
            chars[225].equal = "ع ";

            chars[226].hasEqual = true;
            chars[226].equal = "ع ";

            chars[227].hasEqual = true;
            chars[227].equal = "ع";

            chars[228].hasEqual = true;
            chars[228].equal = "ع";

            chars[229].hasEqual = true;
            chars[229].equal = "غ ";

            chars[230].hasEqual = true;
            chars[230].equal = "غ ";

            chars[231].hasEqual = true;
            chars[231].equal = "غ";

            chars[232].hasEqual = true;
            chars[232].equal = "غ";

            chars[233].hasEqual = true;
            chars[233].equal = "ف ";

            chars[234].hasEqual = true;
            chars[234].equal = "ف";

            chars[235].hasEqual = true;
            chars[235].equal = "ق ";

            chars[236].hasEqual = true;
            chars[236].equal = "ق";

            chars[237].hasEqual = true;
            chars[237].equal = "ک ";

            chars[238].hasEqual = true;
            chars[238].equal = "ک";

            chars[239].hasEqual = true;
            chars[239].equal = "گ ";

            chars[240].hasEqual = true;
            chars[240].equal = "گ";

            chars[241].hasEqual = true;
            chars[241].equal = "ل ";

            chars[242].hasEqual = true;
            chars[242].equal = "لا";

            chars[243].hasEqual = true;
            chars[243].equal = "ل";

            chars[244].hasEqual = true;
            chars[244].equal = "م ";

            chars[245].hasEqual = true;
            chars[245].equal = "م";

            chars[246].hasEqual = true;
            chars[246].equal = "ن ";

            chars[247].hasEqual = true;
            chars[247].equal = "ن";

            chars[248].hasEqual = true;
            chars[248].equal = "و";

            chars[249].hasEqual = true;
            chars[249].equal = "ه ";

            chars[250].hasEqual = true;
            chars[250].equal = "ه";

            chars[251].hasEqual = true;
            chars[251].equal = "ه";

            chars[252].hasEqual = true;
            chars[252].equal = "ي ";

            chars[253].hasEqual = true;
            chars[253].equal = "ي ";

            chars[254].hasEqual = true;
            chars[254].equal = "ي";
        }//End Constructor

        /// <summary>
        /// Gets character having given code byte.
        /// </summary>
        /// <param name="bCode">Input character code</param>
        /// <returns>Character having given code byte.</returns>
        public string getChar(byte bCode)
        {
            // The table takes priority, so a mapped byte is never dropped by the rule below.
            if (chars[bCode].hasEqual == true)
            {
                return chars[bCode].equal;
            }
            // Codes 0 to 20 are dropped entirely. Codes 21 to 31 are not, and pass through like
            // other unmapped bytes.
            if (bCode <= 20)
            {
                return "";
            }
            // An unmapped byte becomes the Unicode character with the same number, e.g. 65 becomes
            // "A".
            return char.ConvertFromUtf32(bCode);
        }//End function getChar

        /// <summary>
        /// Returns string having given code bytes.
        /// </summary>
        /// <param name="bCodes">Input bytes array.</param>
        /// <returns>string having given code bytes.</returns>
        public string getStr(byte[] bCodes)
        {
            if (bCodes == null)
            {
                return "";
            }
            if (bCodes.Length == 0)
            {
                return "";
            }
            string temp = "";
            string digits = "";
            bool NotDigit = true;
            for (int i = 0; i < bCodes.Length; i++)
            {
                // Membership here decides whether a byte joins the current run kept in reading
                // order; adding a range changes the ordering of every field that contains it.
                if ( (bCodes[i] >= 48 && bCodes[i] <= 57)
                    || (bCodes[i] >= 65 && bCodes[i] <= 90)
                    || (bCodes[i] >= 97 && bCodes[i] <= 122)
                    || (bCodes[i] >= 128 && bCodes[i] <= 137))
                {
                    NotDigit = false;
                }
                else
                {
                    NotDigit = true;
                    // A run ends at the first non-run byte and is placed ahead of everything built
                    // so far, before that byte is itself prepended.
                    temp = digits + temp;
                    digits = "";
                }
                if (NotDigit == true)
                {
                    temp = getChar(bCodes[i]) + temp;
                }
                else
                {
                    digits = digits + getChar(bCodes[i]);
                }
            }
            // Flushes a run that reaches the end of the field. Without this, trailing digits would
            // be lost. Example: bytes 65, 66, 32, 144 give "ا AB": the space and the letter are
            // reversed, while "AB" stays together.
            temp = digits + temp;
            // Trimming removes edge spaces, including those added by the letter-plus-space table
            // entries at the field's ends.
            return (temp.Trim());
        }//End function getStr

        /// <summary>
        /// Converts bytes into equal windows strings.
        /// </summary>
        /// <param name="bCodes">Bytes to be converted</param>
        /// <returns>Converted string.</returns>
        public string getEqualStr(byte[] bCodes)
        {
            if (bCodes == null)
            {
                return "";
            }
            if (bCodes.Length == 0)
            {
                return "";
            }
            string temp = "";
            for (int i = 0; i < bCodes.Length; i++)
            {
                temp = temp + char.ConvertFromUtf32(bCodes[i]);
            }
            return (temp);
        }//End function getEqualStr

        /// <summary>
        /// Opens a file for reading lines.
        /// </summary>
        /// <param name="inputFileName">File to be open for reading lines</param>
        public void openFileForRead(string inputFileName,string delimiter)
        {
            inFileName = inputFileName;
            delimiterStr = delimiter;
            // The whole file is held in memory, so memory use grows with file size.
            allBytes = File.ReadAllBytes(inputFileName);

            pos = 0;
        }//End function openFileForRead

        /// <summary>
        /// Closes file opend in reading mode.
        /// </summary>
        public void closeFile()
        {
            try
            {
                binReader.Close();
            }
            catch { }
        }//End function closeFile

        /// <summary>
        /// Gets next record from opend file in reading lines mode.
        /// </summary>
        /// <returns>read records in array if success otherwise returns null.</returns>
        public string[] getNextRecord()
        {
            if (allBytes == null)
            {
                return null;
            }
            if (allBytes.Length == 0)
            {
                return null;
            }
            if (pos >= allBytes.Length)
            {
                return null;
            }
            List<byte> buf = new List<byte>();
            List<string> collect = new List<string>();
            byte bCode;
            while (pos < allBytes.Length)
            {
                bCode = allBytes[pos];
                pos++;
                // A carriage return ends the record. The byte after it is consumed unread, on the
                // assumption that it is the line feed of a CR LF pair.
                if (bCode == 13)
                {
                    if (pos < allBytes.Length)
                    {
                        bCode = allBytes[pos];//By skipping next byte
                        pos++;
                    }
                    // The last field of the line is added here, because no delimiter follows it.
                    collect.Add(getStr(buf.ToArray()));
                    buf.Clear();
                    return collect.ToArray();
                }
                else if (char.ConvertFromUtf32(bCode).Equals(char.ConvertFromUtf32(Convert.ToByte(delimiterStr[0]))))
                {
                    collect.Add(getStr(buf.ToArray()));
                    buf.Clear();
                }
                else
                {
                    buf.Add(bCode);
                }
            }
            // The last field of the final line is added here, because no carriage return follows it.
            collect.Add(getStr(buf.ToArray()));
            buf.Clear();
            // Returns null when no field was collected.
            if (collect.Count == 0)
            {
                return null;
            }
            return collect.ToArray();
        }//End function getNextRecord

        /// <summary>
        /// Returns wheter file has next record or not?
        /// </summary>
        /// <returns>True if file has next record otherwise false.</returns>
        public bool hasNextRecord()
        {
            if (allBytes == null)
            {
                return false;
            }
            if (allBytes.Length == 0)
            {
                return false;
            }
            if (pos >= allBytes.Length)
            {
                return false;
            }
            return true;
        }//End function hasNextRecord

        /// <summary>
        /// Gets total no. of records count.
        /// </summary>
        /// <returns>Records count if success otherwise 0.</returns>
        public int getRecordsCount(string inputFileName)
        {
            // Reads the file a second time using the default text encoding. The count is used only
            // as the progress bar maximum.
            string[] lines = File.ReadAllLines(inputFileName);
            if (lines == null)
            {
                return 0;
            }
            return (lines.Length);
        }//End function getRecordsCount

        /// <summary>
        /// Converts given text input file into text output file.
        /// </summary>
        /// <param name="inputFileName">Text file having only characters and digits.</param>
        /// <param name="outputFileName">Converted output in windows characters.</param>
        /// <param name="delimiter">character speratating columns in a row.</param>
        public void convertTextFile(string inputFileName, string outputFileName, string delimiter)
        {
            if (File.Exists(inputFileName) == false)
            {
                // A missing input file returns silently, and no output file is created.
                return;
            }
            openFileForRead(inputFileName, delimiter);
            string[] cols;
            string outStr = "";
            FileStream fs = File.Create(outputFileName);
            while (hasNextRecord() == true)
            {
                cols = getNextRecord();
                outStr = "";
                if (cols != null)
                {
                    if (cols.Length > 0)
                    {
                        outStr = cols[0];
                        for (int i = 1; i < cols.Length; i++)
                        {
                            // Fields are rejoined with the whole delimiter string, not just its
                            // first character.
                            outStr = outStr + delimiter + cols[i];
                        }
                    }
                }
                // Every record ends with CR LF, including empty ones produced when getNextRecord
                // returns null.
                outStr = outStr + char.ConvertFromUtf32(13) + char.ConvertFromUtf32(10);
                // The output is UTF-8. GetBytes returns only the encoded text, so no byte order
                // mark is written.
                Byte[] info = new UTF8Encoding(true).GetBytes(outStr);
                fs.Write(info, 0, info.Length);
            }
            fs.Close();
        }//End function convertTextFile

        /// <summary>
        /// Column names run from column1 to columnN, numbered from 1.
        /// </summary>
        void createColoumns(DataGridView dgv1,int co)
        {
            int cnt = 0;
            string str = "";
            int ind1;
            for (int i = 0; i < co; i++)
            {
                cnt++;
                str = "column" + cnt.ToString();
                ind1 = dgv1.Columns.Add(str, str);
                dgv1.Columns[ind1].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                dgv1.Columns[ind1].ReadOnly = true;
            }
        }//End function createColoumns

        void addRecordToGrid(List<string> record,DataGridView dgv1,int ind)
        {
            int indr = ind;
            for (int i = 0; i < record.Count; i++)
            {
                dgv1.Rows[indr].Cells[i].Value = record[i];
            }
        }//End function addRecordToGrid

        /// <summary>
        /// Loads file in given grid view control.
        /// </summary>
        /// <param name="inputFileName">File name to be loaded</param>
        /// <param name="dgv1">Grid view control in which file data is to be loaded.</param>
        /// <param name="delimiter">Character speratating rows columns.</param>
        /// <param name="progress">ProgressBar Control.</param>
        public void loadFileToGrid(string inputFileName, DataGridView dgv1, string delimiter, ProgressBar progress,Label lblCount)
        {
            loadFileToGrid(inputFileName, dgv1, delimiter,true, progress, lblCount);
        }//End function loadFileToGrid

        /// <summary>
        /// Loads file in given grid view control.
        /// </summary>
        /// <param name="inputFileName">File name to be loaded</param>
        /// <param name="dgv1">Grid view control in which file data is to be loaded.</param>
        /// <param name="delimiter">Character speratating rows columns.</param>
        /// <param name="showAllRecords">Show/hide all recrds in grid</param>
        /// <param name="progress">ProgressBar Control.</param>
        public void loadFileToGrid(string inputFileName, DataGridView dgv1, string delimiter,bool showAllRecords,ProgressBar progress,Label lblCount)
        {
            // Progress and count displays are reset before the file-existence check, so a missing
            // file leaves them at zero with the grid emptied.
            if (progress != null)
            {
                progress.Value = 0;
            }
            if (lblCount != null)
            {
                lblCount.Text = "0";
            }
            int cnt = 0;
            // Rows are cleared before columns.
            dgv1.Rows.Clear();
            dgv1.Columns.Clear();
            if (File.Exists(inputFileName) == false)
            {
                return;
            }
            openFileForRead(inputFileName, delimiter);
            if (progress != null)
            {
                progress.Maximum = getRecordsCount(inputFileName);
            }
            string[] record;
            while (hasNextRecord() == true)
            {
                record = getNextRecord();
                if (record != null && record.Length > 0)
                {
                    // The number of columns is fixed by the first non-empty record; later records
                    // are added into those same columns.
                    if (cnt == 0)
                    {
                        createColoumns(dgv1, record.Length);
                    }
                    cnt++;
                    dgv1.Rows.Add(record);
                }
                if (progress != null)
                {
                    // Advances once per call, including calls that return no record, so it tracks
                    // reads rather than rows added.
                    progress.Value += 1;
                }
                if (lblCount != null)
                {
                    // Shows only the rows actually added to the grid.
                    lblCount.Text = cnt.ToString();
                }
            }
        }//End function loadFileToGrid

        /// <summary>
        /// Saves grid values in given text file with specified delimiter
        /// </summary>
        /// <param name="dgv1">DataGridView containing data.</param>
        /// <param name="outputFileName">Name of file to be saved.</param>
        /// <param name="delimiter">Seperators between columns of grid.</param>
        public void saveGridInTextFile(DataGridView dgv1, string outputFileName, string delimiter)
        {
            FileStream fs = File.Create(outputFileName);
            string outStr = "";
            foreach (DataGridViewRow dgrow in dgv1.Rows)
            {
                // Skips the grid's placeholder row used for new entries.
                if (dgrow.IsNewRow == false)
                {
                    // An empty cell is written as an empty field.
                    outStr = Convert.ToString(dgrow.Cells[0].Value);

                    for (int i = 1; i < dgv1.Columns.Count; i++)
                    {
                        outStr = outStr + delimiter + Convert.ToString(dgrow.Cells[i].Value);
                    }
                    outStr = outStr + char.ConvertFromUtf32(13) + char.ConvertFromUtf32(10);
                    Byte[] info = new UTF8Encoding(true).GetBytes(outStr);
                    fs.Write(info, 0, info.Length);
                }
            }
            fs.Close();
        }//End function saveGridInTextFile
    }//End class DosToWin

    /// <summary>
    /// One entry of the byte map. When hasEqual is true, equal holds the text that replaces the
    /// byte bCode.
    /// </summary>
    public class charDetail
    {
        public byte bCode;
        public bool hasEqual;
        public string equal;

        public charDetail()
        { }
    }//End class charDetail
}//End namespace common
