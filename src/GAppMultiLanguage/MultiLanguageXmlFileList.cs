/*
 * Scans a folder for language XML files and keeps one MultiLangBean entry for each file found.
 * Each entry is built by loading its file through XmlTagList with the configured namespace and
 * table name. getMultiLanguageList fills the array, and the lookup methods and the indexer then
 * search it by encoding name or header name. The lookups read languages without checking it, so
 * getMultiLanguageList has to run first.
 */
using System;
using System.Text;
using System.IO;

namespace GAppMultiLanguage
{
    class MultiLanguageXmlFileList
    {
        private XmlTagList MLanXmlTagDB;
        private MultiLangBean[] languages;
        private string gXmlNameSpace = "";
        private string gXmlTableName = "";
        private string gMultiLanguageXmlFilePath = "";

        public MultiLanguageXmlFileList()
        {
            gXmlNameSpace = "WWW.GALBENOR.COM.TW";
            gXmlTableName = "MultiLanguageXML";
            gMultiLanguageXmlFilePath = "language";
        }

        #region Public Method Area
        public MultiLangBean[] getMultiLanguageList()
        {
            string[] fileList = new string[0];
            try
            {
                // A missing or unreadable folder is caught here and leaves an empty list, so the
                // result is zero languages rather than an exception.
                fileList = Directory.GetFiles(gMultiLanguageXmlFilePath);
            }
            catch { }
            // Sized to every file in the folder, with no extension filter. A file that fails to
            // load, or fails the namespace and table-name check, leaves its slot null.
            this.languages = new MultiLangBean[fileList.Length];
            for (int i = 0; i < fileList.Length; i++)
            {
                // A fresh XmlTagList for each file keeps one file's table from answering for
                // another. If a file has no Encoding or HeaderName row, the lookup returns the tag
                // name itself, such as "Encoding".
                MLanXmlTagDB = new XmlTagList();
                if (MLanXmlTagDB.LoadXmlTagFile(fileList[i], this.gXmlNameSpace, this.gXmlTableName))
                    this.languages[i] = new MultiLangBean(MLanXmlTagDB["Encoding"], fileList[i], MLanXmlTagDB["HeaderName"]);
            }
            return this.languages;
        }

        public string XmlNameSpace
        {
            get { return this.gXmlNameSpace; }
            set { this.gXmlNameSpace = value; }
        }

        public string XmlTableName
        {
            get { return this.gXmlTableName; }
            set { this.gXmlTableName = value; }
        }

        public string MultiLanguageXmlFilePath
        {
            get { return this.gMultiLanguageXmlFilePath; }
            set { this.gMultiLanguageXmlFilePath = value; }
        }

        public string getLangFileWithEncodingName(string enName)
        {
            string FileName = "";
            // Scans every entry without stopping and skips null slots, so when two files match,
            // the later one in the array wins; returns empty when nothing matches.
            for (int i = 0; i < this.languages.Length; i++)
            {
                if (this.languages[i] != null)
                {
                    if (this.languages[i].getEncodingName() == enName)
                        FileName = this.languages[i].getFileName();
                }
            }
            return FileName;
        }

        public string getSysLanguage()
        {
            return Console.OutputEncoding.HeaderName;
        }

        public string getLangFileWithHeadName(string headName)
        {
            string FileName = "";
            for (int i = 0; i < this.languages.Length; i++)
            {
                if (this.languages[i] != null)
                {
                    if (this.languages[i].getHeadName() == headName)
                        FileName = this.languages[i].getFileName();
                }
            }
            return FileName;
        }

        public string getHeadNameWithEncodingName(string enName)
        {
            string headName = "";
            for (int i = 0; i < this.languages.Length; i++)
            {
                if (this.languages[i] != null)
                {
                    if (this.languages[i].getEncodingName() == enName)
                        headName = this.languages[i].getHeadName();
                }
            }
            return headName;
        }

        public int LanguageCount
        {
            get { return this.languages.Length; }
        }

        public MultiLangBean this[int index]
        {
            get {
                // An empty list, or an index at or past the end, returns null instead of throwing.
                if (this.languages.Length == 0 || index >= this.languages.Length)
                    return null;
                return this.languages[index]; }
        }
        #endregion
    }
}
