using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using GAppMultiLanguage;

namespace TorriTor
{
    /// <summary>
    /// About窗体;
    /// </summary>
    public partial class AboutBox : Form
    {   
        /// <summary>
        /// 【Data】指向程序版本检查组件;
        /// </summary>
        private ApplicationVersionAboutBox gAppVersionAboutBox;

        /// <summary>
        /// 【Data】指向程序资源信息;
        /// </summary>
        private XmlTagList gMLanXmlTagDB;
 
        /// <summary>
        /// 【Data】指向程序配置信息;
        /// </summary>
        private XmlTagList gConfigXmlTagList;

        /// <summary>
        /// 【Constructure】默认构造函数;
        /// </summary>
        public AboutBox()
        {
            InitializeComponent();
        }
      
        /// <summary>
        /// 【Function】 通过外部调用，变更这个窗体的语言；
        /// </summary>
        /// <param name="MLanXmlTagDB">资源结构指针</param>
        /// <param name="ConfigXmlTagList">配置结构指针</param>
        public void setLangSetting(XmlTagList MLanXmlTagDB, XmlTagList ConfigXmlTagList)
        {
            // Must be called before the update button or link is clicked, because both read these
            // lists; setLinkAndIcon needs the config list right away.
            gMLanXmlTagDB = MLanXmlTagDB;
            gConfigXmlTagList = ConfigXmlTagList;
            setLinkAndIcon();
        }

        /// <summary>
        /// 【Function】设置icon和超链接;
        /// </summary>
        private void setLinkAndIcon()
        {
            // The icon path is relative to the application folder; if the file is absent, the
            // picture box stays empty.
            string AboutIconPath = Path.Combine(System.Windows.Forms.Application.StartupPath, gConfigXmlTagList.FindXmlTag("AboutIconImg"));
            //检查图片是否存在;
            if (File.Exists(AboutIconPath))
            {
                //将图片加载进去;
                pictureBox1.Image = new Bitmap(AboutIconPath);
            }
            //修正pictureBox的位置;
            pictureBox1.Location = new System.Drawing.Point(-2, -1);
            // Placement is reapplied after loading, and the values match the designer layout.
            pictureBox1.Size = new System.Drawing.Size(146, 33);
        }

        /// <summary>
        /// 【EventHandler】用于处理update按钮的操作;
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpdateBut_Click(object sender, EventArgs e)
        {
            // Each click replaces the previous checker, disposing it first so only one instance is
            // kept.
            if (this.gAppVersionAboutBox != null)
            {
                this.gAppVersionAboutBox.Dispose();
            }

            this.gAppVersionAboutBox = new ApplicationVersionAboutBox();
            this.gAppVersionAboutBox.AboutBoxTitleString = gMLanXmlTagDB.FindXmlTag("AppVersionCheckAboutBoxTitle");
            this.gAppVersionAboutBox.LabelProductNameString = gMLanXmlTagDB.FindXmlTag("LabelProductName");
            this.gAppVersionAboutBox.LabelCompanyNameString = gMLanXmlTagDB.FindXmlTag("LabelCompanyName");
            this.gAppVersionAboutBox.LabelCurrentVersionString = gMLanXmlTagDB.FindXmlTag("LabelAppVersion");
            this.gAppVersionAboutBox.CurrentVersionString = gConfigXmlTagList.FindXmlTag("ApplicationVersionNumber");
            this.gAppVersionAboutBox.LabelNewVersionString = gMLanXmlTagDB.FindXmlTag("LabelServiceVersion");
            this.gAppVersionAboutBox.VersionServiceURL = gConfigXmlTagList.FindXmlTag("CheckApplicationVersionUrl");
            this.gAppVersionAboutBox.NotConnectServer = gMLanXmlTagDB.FindXmlTag("CtrlMessageNotConnectServer");
            // Every label and URL is assigned above, so the check starts only after they are all
            // set.
            this.gAppVersionAboutBox.StartVersionCheck();
        }

        /// <summary>
        /// The string showing in the regarding Lable;
        /// </summary>
        public string LabelRegardString
        {
            // These properties pass straight through to the control text so the caller can apply
            // localized strings.
            get { return regardLab.Text; }
            set { regardLab.Text = value; }
        }

        /// <summary>
        /// The string showing in the About Label;
        /// </summary>
        public string LabelAboutString
        {
            get { return aboutMsglab.Text; }
            set { aboutMsglab.Text = value; }
        }

        /// <summary>
        /// The string showing in the Copyright Label;
        /// </summary>
        public string LabelCopyrightString
        {
            get { return CopyrightLab.Text; }
            set { CopyrightLab.Text = value; }
        }

        /// <summary>
        /// The string showing in the Button Update;
        /// </summary>
        public string ButtonUpdateString
        {
            get { return UpdateBut.Text; }
            set { UpdateBut.Text = value; }
        }

        private void MoailinkLab_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link data is reloaded from the config on every click, so it follows the current
            // configuration; the clicked link's data is then opened.
            MoailinkLab.Links[0].LinkData = gConfigXmlTagList.FindXmlTag("CompanyWebLinkUrl");
            // Determine which link was clicked within the LinkLabel.
            string target = (string)e.Link.LinkData;

            // Display the appropriate link based on the value of the 
            // LinkData property of the Link object.
            System.Diagnostics.Process.Start(target);
        }

        private void AboutBox_Load(object sender, EventArgs e)
        {
        }
 
    }
}
