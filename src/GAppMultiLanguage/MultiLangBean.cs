/*
 * Holds one language file's path together with the encoding name and header name read from it; the
 * constructor is the only place these values are set.
 */
namespace GAppMultiLanguage
{
    class MultiLangBean
    {
        private string encodingName;
        private string fileName;
        private string headName;
        public MultiLangBean(string enName, string fileN, string hName)
        {
            this.encodingName = enName;
            this.fileName = fileN;
            this.headName = hName;
        }

        public string getEncodingName()
        {
            return this.encodingName;
        }

        public string getFileName()
        {
            return this.fileName;
        }

        public string getHeadName()
        {
            return this.headName;
        }
    }
}
