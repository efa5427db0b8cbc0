  /*
   * Shows a dialog that turns the current view into a CafePress product and previews it. The
   * constructor calls LoadProducts, which fills the product combo from the merchandise list, saves
   * the view as a JPEG, gets an anonymous user token and uploads the JPEG. Selecting a product
   * runs BuildProduct, which saves a product that uses the uploaded image and then shows its
   * preview, description and print-area size. The token, the uploaded image id and the merchandise
   * XML are fields that BuildProduct reads, so it needs LoadProducts to have finished first.
   * ThreadFinished lets another thread close the form through the UI thread.
   */
  using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;
using System.Security;
using System.Text;
using System.Web;
using System.Xml;
using System.Text.RegularExpressions;
using System.Collections.Specialized;
using OBLARIA.App_Code;
using OBLARIA.Components;
using OBLARIA.Properties;
using Microsoft.Win32;
using Telerik.WinControls.UI;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
namespace OBLARIA.Forms
{
  public class FormMall : FormAero
  {
    private OBLARIA.Components.ViewControl cView = null;
    private XmlDocument docProducts = null;
    /// <summary>
    /// Sent as appKey on every API call and on the upload.
    /// </summary>
    private string strAppKey = Resources.CPApplicationKey;
    /// <summary>
    /// Stays empty unless the anonymous token call returns a root value element.
    /// </summary>
    private string strToken = "";
    /// <summary>
    /// Holds the marketplace link of the last saved product; the store button does nothing while it
    /// is empty.
    /// </summary>
    private string strProductUrl = "";
    /// <summary>
    /// Image id returned by the upload; BuildProduct sends it as the product's designId.
    /// </summary>
    private string strImageId = "";
    /// <summary>
    /// Set with the next two from the mediaRegion of the selected merchandise in BuildProduct.
    /// </summary>
    private int intDpi;
    private int intWidth;
    private int intHeight;
    private IContainer components;
    private AeroWaitingBar cWaitingBar;
    private AeroLabel cLabelProduct;
    private AeroLabel radLabel1;
    private AeroTableLayoutPanel cTable;
    private AeroCombo cProducts;
    private AeroTextBox cEmail;
    private PictureBox cPicture;
    private AeroButton cBtnCancel;
    private AeroButton cBtnGoToStore;
    private AeroPanel cPanel;
    private AeroLabel cDescriptionLabel;
    private AeroLabel cDescription;

    public FormMall(OBLARIA.Components.ViewControl _cView, RadElement _parentElement)
    {
      try
      {
        this.parentElement = _parentElement;
        // Assumes the view already sits in a form, since its top-level control is cast to Form.
        this.parentForm = (Form) _cView.TopLevelControl;
        this.InitializeComponent();
        this.bModalForm = true;
        this.cView = _cView;
        // Attached before LoadProducts so that the panel styling handler is in place before the
        // network calls start.
        this.cPanel.OnShowing += new EventHandler(this.cPanel_OnShowing);
        // Runs all the network calls on the calling thread, so the constructor returns only after
        // they finish or fail.
        this.LoadProducts();
      }
      catch (Exception ex)
      {
        Messages.ShowErrorForm(ex);
      }
    }

    private void cPanel_OnShowing(object sender, EventArgs e)
    {
      try
      {
        // Assumes the fill is the panel element's first child and the border its second; any other
        // layout makes a cast throw, and the error is shown.
        BorderPrimitive pBorder = (BorderPrimitive) this.cPanel.PanelElement.Children[1];
        FillPrimitive pFill = (FillPrimitive) this.cPanel.PanelElement.Children[0];
        pFill.Visibility = ElementVisibility.Hidden;
        pFill.ShouldPaint = false;
        pBorder.ForeColor = pBorder.LeftColor;
        pBorder.Shape = new RoundRectShape(1);
      }
      catch (Exception ex)
      {
        Messages.ShowErrorForm(ex);
      }
    }

    public void SetPreviewImage(Bitmap bm)
    {
      try
      {
        if (bm == null)
          return;
        // The picture box owns each bitmap it is given, and the previous one is disposed when it
        // is replaced.
        if (this.cPicture.Image != null)
          this.cPicture.Image.Dispose();
        // Padding centres the bitmap: a 480x480 box with a 400x300 bitmap gets 40 pixels left and
        // right and 90 pixels top and bottom.
        Size sz = new Size((this.cPicture.Size.Width - bm.Width) / 2, (this.cPicture.Size.Height - bm.Height) / 2);
        this.cPicture.Padding = new Padding(sz.Width, sz.Height, sz.Width, sz.Height);
        this.cPicture.Image = bm;
        this.cPicture.Refresh();
      }
      catch (Exception ex)
      {
        Messages.ShowErrorForm(ex);
      }
    }

    private void btnGoToStore_Click(object sender, EventArgs e)
    {
      if (!(this.strProductUrl != string.Empty))
        return;
      // The product link is appended as the URL parameter without encoding.
      Console.Write(Resources.UrlCommisionJunction + "?URL=" + this.strProductUrl);
      ViewSupport.OpenURL(Resources.UrlCommisionJunction + "?URL=" + this.strProductUrl);
    }

    private void CloseForm(string message, DialogResult dialogResult)
    {
      try
      {
        this.cWaitingBar.EndWaiting();
        this.cWaitingBar.Visible = false;
        if (this.TopLevelControl != null)
          this.TopLevelControl.Cursor = Cursors.Default;
        // An empty or one-character message shows no box.
        if (message.Length > 1)
          MessageBox.Show(message, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        this.cBtnGoToStore.Visible = true;
        this.cEmail.Enabled = true;
        // When the form is shown modally, assigning DialogResult closes it.
        this.DialogResult = dialogResult;
      }
      catch (Exception ex)
      {
        Messages.ShowErrorForm(ex);
      }
    }

    private void cBtnCancel_Click(object sender, EventArgs e)
    {
      try
      {
        this.CloseForm("", DialogResult.Cancel);
      }
      catch (Exception ex)
      {
        Messages.ShowErrorForm(ex);
      }
    }

    private void cProduct_SelectedIndexChanged(object sender, EventArgs e)
    {
      this.BuildProduct();
    }

    public void ThreadFinished(string message)
    {
      try
      {
        // Calls from another thread are queued to the UI thread, where this method runs again and
        // takes the else branch.
        if (this.InvokeRequired)
          this.BeginInvoke(new FormMall.DelegateThreadFinished(this.ThreadFinished), message);
        else
          this.CloseForm(message, DialogResult.OK);
      }
      catch (Exception ex)
      {
        Messages.ShowErrorForm(ex);
      }
    }

    private static void DeleteFile(string path)
    {
      try
      {
        // Any failure is ignored.
        File.Delete(path);
      }
      catch
      {
      }
    }

    private void LoadProducts()
    {
      try
      {
        string url = Resources.UrlCafePressApi + "/merchandise.list.cp?v=3&appKey=" + this.strAppKey;
        XmlTextReader xmlTextReader = new XmlTextReader(url);
        xmlTextReader.WhitespaceHandling = WhitespaceHandling.Significant;
        // With no resolver, external resources referenced by the response are not fetched.
        xmlTextReader.XmlResolver = null;
        this.docProducts = null;
        this.docProducts = new XmlDocument();
        this.docProducts.Load(xmlTextReader);
        xmlTextReader.Close();
        XmlNodeList xmlNodeList = this.docProducts.SelectNodes("/merchandiseCollection/merchandise");
        if (xmlNodeList == null)
          return;
        foreach (XmlNode xmlNode in xmlNodeList)
          this.cProducts.Items.Add(new RadComboBoxItem(xmlNode.Attributes["name"].Value, xmlNode.Attributes["id"].Value));
        string imagePath = FormMain.pathAppData + "\\CafePress.jpg";
        // The upload further down reads the image back from this path.
        if (!ViewControl.SaveAsImage(this.cView, imagePath, ImageFormat.Jpeg, ImageType.SaveAsImage))
        {
          MessageBox.Show("Problem creating file");
          return;
        }
        xmlTextReader = new XmlTextReader(Resources.UrlCafePressApi + "/authentication.getAnonymousUserToken.cp?v=3&appKey=" + this.strAppKey);
        xmlTextReader.WhitespaceHandling = WhitespaceHandling.Significant;
        xmlTextReader.XmlResolver = null;
        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.Load(xmlTextReader);
        xmlTextReader.Close();
        // Looks for a root element named value.
        XmlNode tokenNode = xmlDocument.SelectSingleNode("value");
        if (tokenNode != null)
          this.strToken = tokenNode.InnerXml;
        NameValueCollection nvc = new NameValueCollection();
        nvc.Add("userToken", this.strToken);
        nvc.Add("appKey", this.strAppKey);
        nvc.Add("folder", "Images");
        // The returned value becomes the designId of every product built afterwards.
        this.strImageId = this.HttpUploadFile(Resources.UrlCafePressUpload + "/image.upload.cp", imagePath, "cpFile1", "image/jpeg", nvc);
        // Done last, after the token and image id are known: when it changes the selection,
        // SelectedIndexChanged runs BuildProduct.
        this.cProducts.SelectedValue = "2";
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace);
      }
    }

    private void BuildProduct()
    {
      try
      {
        // Cleared first, so if the save fails the store button stays inactive.
        this.strProductUrl = string.Empty;
        string xmlHeader = "<?xml version=\"1.0\"?>";
        // The product name is escaped for use inside an attribute; the merchandise id comes from
        // the combo and the design id from the upload.
        string productXml = xmlHeader + "<product id=\"0\" name=\"" + SecurityElement.Escape(this.cProducts.SelectedText) + "\" merchandiseId=\"" + Convert.ToString(this.cProducts.SelectedValue) + "\" sellPrice=\"12.25\" description=\"This item was designed using Bradavik Photo Collage Maker.\">" + "<mediaConfiguration height=\"10\" name=\"FrontCenter\" designId=\"" + this.strImageId + "\" />" + "</product>";
        string urlEncode = HttpUtility.UrlEncode(productXml);
        // The whole product XML is URL-encoded into the query string of this request.
        XmlTextReader xmlTextReader = new XmlTextReader(Resources.UrlCafePressApi + "/product.save.cp?v=3&appKey=" + this.strAppKey + "&userToken=" + this.strToken + "&value=" + urlEncode);
        xmlTextReader.WhitespaceHandling = WhitespaceHandling.Significant;
        xmlTextReader.XmlResolver = null;
        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.Load(xmlTextReader);
        xmlTextReader.Close();
        XmlNode productNode = xmlDocument.SelectSingleNode("product");
        if (productNode == null)
          return;
        // A product without marketplaceUri throws here, before any preview is fetched.
        this.strProductUrl = productNode.Attributes["marketplaceUri"].Value;
        // Takes only the 480-pixel image, which matches the 480x480 picture box.
        XmlNode imageNode = productNode.SelectSingleNode("productImage[@imageSize='480']");
        if (imageNode == null)
          return;
        string requestUriString = imageNode.Attributes["productUrl"].Value;
        HttpWebRequest webRequest = (HttpWebRequest) WebRequest.Create(requestUriString);
        webRequest.Method = "GET";
        HttpWebResponse response = (HttpWebResponse) webRequest.GetResponse();
        Bitmap bm = new Bitmap(response.GetResponseStream());
        this.SetPreviewImage(bm);
        response.Close();
        // Null when LoadProducts failed before it created the document.
        if (this.docProducts == null)
          return;
        // The XPath picks the merchandise whose id attribute equals the selected value.
        XmlNode descriptionNode = this.docProducts.SelectSingleNode("/merchandiseCollection/merchandise[@id='" + Convert.ToString(this.cProducts.SelectedValue) + "']" + "/description");
        if (descriptionNode != null)
          this.cDescription.Text = FormMall.StripHtml(descriptionNode.InnerText);
        XmlNode regionNode = this.docProducts.SelectSingleNode("/merchandiseCollection/merchandise[@id='" + Convert.ToString(this.cProducts.SelectedValue) + "']" + "/mediaRegion");
        if (regionNode == null)
          return;
        Console.Write("DPI: " + regionNode.Attributes["dpi"].Value);
        Console.Write("Default Width: " + regionNode.Attributes["width"].Value);
        Console.Write("Default Height: " + regionNode.Attributes["height"].Value);
        // A value that is not numeric throws FormatException, and the error form shows it.
        this.intDpi = Convert.ToInt32(regionNode.Attributes["dpi"].Value);
        this.intWidth = Convert.ToInt32(regionNode.Attributes["width"].Value);
        this.intHeight = Convert.ToInt32(regionNode.Attributes["height"].Value);
      }
      catch (Exception ex)
      {
        Messages.ShowErrorForm(ex);
      }
    }

    public string HttpUploadFile(string url, string file, string paramName, string contentType, NameValueCollection nvc)
    {
      // The boundary is the current tick count in hex; for example, 255 ticks would give the
      // suffix "ff".
      string boundary = "---------------------------" + DateTime.Now.Ticks.ToString("x");
      // The leading CRLF ends the previous part's content before each boundary line.
      byte[] boundaryBytes = Encoding.ASCII.GetBytes("\r\n--" + boundary + "\r\n");
      string result = string.Empty;
      HttpWebRequest httpWebRequest = (HttpWebRequest) WebRequest.Create(url);
      httpWebRequest.ContentType = "multipart/form-data; boundary=" + boundary;
      httpWebRequest.Method = "POST";
      httpWebRequest.KeepAlive = true;
      httpWebRequest.Credentials = CredentialCache.DefaultCredentials;
      Stream requestStream = httpWebRequest.GetRequestStream();
      string formItemFormat = "Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}";
      // Each name/value pair becomes its own form-data part ahead of the file.
      foreach (string key in nvc.Keys)
      {
        requestStream.Write(boundaryBytes, 0, boundaryBytes.Length);
        string s = string.Format(formItemFormat, key, nvc[key]);
        byte[] formItemBytes = Encoding.UTF8.GetBytes(s);
        requestStream.Write(formItemBytes, 0, formItemBytes.Length);
      }
      requestStream.Write(boundaryBytes, 0, boundaryBytes.Length);
      // The file part's header carries the full local path as the filename.
      byte[] headerBytes = Encoding.UTF8.GetBytes(string.Format("Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\nContent-Type: {2}\r\n\r\n", paramName, file, contentType));
      requestStream.Write(headerBytes, 0, headerBytes.Length);
      FileStream fileStream = new FileStream(file, FileMode.Open, FileAccess.Read);
      byte[] buffer = new byte[4096];
      int count;
      // The file is copied in blocks of up to 4096 bytes until Read returns 0.
      while ((count = fileStream.Read(buffer, 0, buffer.Length)) != 0)
        requestStream.Write(buffer, 0, count);
      fileStream.Close();
      // The closing boundary ends with "--", which closes the multipart body.
      byte[] trailerBytes = Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");
      requestStream.Write(trailerBytes, 0, trailerBytes.Length);
      requestStream.Close();
      WebResponse webResponse = null;
      try
      {
        webResponse = httpWebRequest.GetResponse();
        Stream responseStream = webResponse.GetResponseStream();
        string end = new StreamReader(responseStream).ReadToEnd();
        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.XmlResolver = null;
        xmlDocument.LoadXml(end);
        // Expects a values root with a value child whose inner XML is the image id.
        XmlNode xmlNode = xmlDocument.SelectSingleNode("values/value");
        result = xmlNode.InnerXml;
      }
      catch
      {
        // Any response, parse or missing-node failure goes on to the caller, which reports it
        // before any product is built.
        throw;
      }
      finally
      {
        // The response is closed whether parsing succeeded or not.
        webResponse?.Close();
        httpWebRequest = null;
      }
      return result;
    }

    private static string StripHtml(string strIncoming)
    {
      try
      {
        // The lazy pattern removes each tag on its own, so "<b>Mug</b> 11oz" becomes "Mug 11oz"; a
        // null input throws and yields an empty string.
        return Regex.Replace(strIncoming, "<.*?>", string.Empty);
      }
      catch
      {
        return string.Empty;
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Places the product label in row 0, the combo in row 1, the 480x480 picture in row 2 across
    /// three columns, the description label and text in rows 4 and 5, and the waiting bar and two
    /// buttons in row 6.
    /// </summary>
    private void InitializeComponent()
    {
      this.cLabelProduct = new AeroLabel();
      this.radLabel1 = new AeroLabel();
      this.cProducts = new AeroCombo();
      this.cWaitingBar = new AeroWaitingBar();
      this.cTable = new AeroTableLayoutPanel();
      this.cPicture = new PictureBox();
      this.cDescriptionLabel = new AeroLabel();
      this.cDescription = new AeroLabel();
      this.cBtnGoToStore = new AeroButton();
      this.cBtnCancel = new AeroButton();
      this.cEmail = new AeroTextBox();
      this.cPanel = new AeroPanel();
      ((ISupportInitialize) this.cLabelProduct).BeginInit();
      this.cLabelProduct.SuspendLayout();
      ((ISupportInitialize) this.radLabel1).BeginInit();
      ((ISupportInitialize) this.cProducts).BeginInit();
      ((ISupportInitialize) this.cWaitingBar).BeginInit();
      this.cTable.SuspendLayout();
      ((ISupportInitialize) this.cPicture).BeginInit();
      ((ISupportInitialize) this.cDescriptionLabel).BeginInit();
      ((ISupportInitialize) this.cDescription).BeginInit();
      ((ISupportInitialize) this.cBtnGoToStore).BeginInit();
      ((ISupportInitialize) this.cBtnCancel).BeginInit();
      ((ISupportInitialize) this.cEmail).BeginInit();
      ((ISupportInitialize) this.cPanel).BeginInit();
      this.SuspendLayout();
      this.cLabelProduct.bAero = false;
      this.cTable.SetColumnSpan(this.cLabelProduct, 2);
      this.cLabelProduct.Controls.Add(this.radLabel1);
      this.cLabelProduct.Dock = DockStyle.Left;
      this.cLabelProduct.Location = new Point(5, 8);
      this.cLabelProduct.Margin = new Padding(0, 3, 3, 0);
      this.cLabelProduct.Name = "cLabelProduct";
      this.cLabelProduct.Padding = new Padding(2, 2, 2, 1);
      this.cLabelProduct.RootElement.Padding = new Padding(2, 2, 2, 1);
      this.cLabelProduct.Size = new Size(87, 19);
      this.cLabelProduct.TabIndex = 9;
      this.cLabelProduct.Text = "Select Product:";
      this.cLabelProduct.ThemeName = "ThemeMain";
      this.radLabel1.bAero = false;
      this.radLabel1.Location = new Point(-182, -2);
      this.radLabel1.Name = "radLabel1";
      this.radLabel1.Padding = new Padding(3);
      this.radLabel1.RootElement.Padding = new Padding(3);
      this.radLabel1.Size = new Size(88, 22);
      this.radLabel1.TabIndex = 3;
      this.radLabel1.Text = "Email Address:";
      this.radLabel1.TextWrap = false;
      this.cProducts.bFixedWidth = false;
      this.cTable.SetColumnSpan(this.cProducts, 3);
      this.cProducts.DesignSize = new Size(0, 0);
      this.cProducts.Location = new Point(8, 30);
      this.cProducts.Name = "cProducts";
      this.cProducts.RootElement.AutoSizeMode = RadAutoSizeMode.WrapAroundChildren;
      this.cProducts.Size = new Size(480, 21);
      this.cProducts.TabIndex = 0;
      this.cProducts.TabStop = false;
      this.cProducts.SelectedIndexChanged += new EventHandler(this.cProduct_SelectedIndexChanged);
      this.cWaitingBar.Anchor = AnchorStyles.None;
      this.cWaitingBar.BackColor = Color.Transparent;
      this.cWaitingBar.Location = new Point(8, 575);
      this.cWaitingBar.Name = "cWaitingBar";
      this.cWaitingBar.Size = new Size(227, 20);
      this.cWaitingBar.TabIndex = 17;
      this.cWaitingBar.Text = "Connecting to Cafe Press...";
      this.cWaitingBar.ThemeName = "ThemeMain";
      this.cWaitingBar.Visible = false;
      this.cWaitingBar.WaitingSpeed = 10;
      this.cTable.AutoSize = true;
      this.cTable.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.cTable.BackColor = Color.Transparent;
      this.cTable.bDoubleBuffered = true;
      this.cTable.ColumnCount = 3;
      this.cTable.ColumnStyles.Add(new ColumnStyle());
      this.cTable.ColumnStyles.Add(new ColumnStyle());
      this.cTable.ColumnStyles.Add(new ColumnStyle());
      this.cTable.Controls.Add(this.cLabelProduct, 0, 0);
      this.cTable.Controls.Add(this.cProducts, 0, 1);
      this.cTable.Controls.Add(this.cPicture, 0, 2);
      this.cTable.Controls.Add(this.cDescriptionLabel, 0, 4);
      this.cTable.Controls.Add(this.cDescription, 0, 5);
      this.cTable.Controls.Add(this.cWaitingBar, 0, 6);
      this.cTable.Controls.Add(this.cBtnGoToStore, 1, 6);
      this.cTable.Controls.Add(this.cBtnCancel, 2, 6);
      this.cTable.Location = new Point(0, 0);
      this.cTable.Margin = new Padding(0);
      this.cTable.Name = "cTable";
      this.cTable.Padding = new Padding(5);
      this.cTable.RowCount = 6;
      this.cTable.RowStyles.Add(new RowStyle());
      this.cTable.RowStyles.Add(new RowStyle());
      this.cTable.RowStyles.Add(new RowStyle());
      this.cTable.RowStyles.Add(new RowStyle());
      this.cTable.RowStyles.Add(new RowStyle());
      this.cTable.RowStyles.Add(new RowStyle());
      this.cTable.RowStyles.Add(new RowStyle());
      this.cTable.Size = new Size(496, 605);
      this.cTable.TabIndex = 21;
      this.cTable.SetColumnSpan(this.cPicture, 3);
      this.cPicture.Location = new Point(8, 57);
      this.cPicture.Name = "cPicture";
      this.cPicture.Size = new Size(480, 480);
      this.cPicture.TabIndex = 22;
      this.cPicture.TabStop = false;
      this.cDescriptionLabel.bAero = false;
      this.cDescriptionLabel.Location = new Point(8, 543);
      this.cDescriptionLabel.Name = "cDescriptionLabel";
      this.cDescriptionLabel.Size = new Size(66, 16);
      this.cDescriptionLabel.TabIndex = 22;
      this.cDescriptionLabel.Text = "Description:";
      this.cDescription.bAero = false;
      this.cDescription.Location = new Point(8, 565);
      this.cDescription.Name = "cDescription";
      this.cDescription.Size = new Size(2, 2);
      this.cDescription.TabIndex = 23;
      this.cBtnGoToStore.bAero = false;
      this.cBtnGoToStore.bFixedWidth = false;
      this.cBtnGoToStore.DesignSize = new Size(0, 0);
      this.cBtnGoToStore.Dock = DockStyle.Right;
      this.cBtnGoToStore.Location = new Point(241, 573);
      this.cBtnGoToStore.Name = "cBtnGoToStore";
      this.cBtnGoToStore.Size = new Size(130, 24);
      this.cBtnGoToStore.TabIndex = 23;
      this.cBtnGoToStore.Text = "Go to Collage Mall";
      this.cBtnGoToStore.Click += new EventHandler(this.btnGoToStore_Click);
      this.cBtnCancel.bAero = false;
      this.cBtnCancel.bFixedWidth = false;
      this.cBtnCancel.DesignSize = new Size(0, 0);
      this.cBtnCancel.Dock = DockStyle.Left;
      this.cBtnCancel.Location = new Point(377, 573);
      this.cBtnCancel.Name = "cBtnCancel";
      this.cBtnCancel.Size = new Size(110, 24);
      this.cBtnCancel.TabIndex = 22;
      this.cBtnCancel.Text = "Cancel";
      this.cBtnCancel.Click += new EventHandler(this.cBtnCancel_Click);
      this.cEmail.bFixedWidth = true;
      this.cEmail.DesignRows = 0;
      this.cEmail.DesignSize = new Size(310, 20);
      this.cEmail.EnableKeyMap = true;
      this.cEmail.Location = new Point(64, 53);
      this.cEmail.Margin = new Padding(3, 0, 3, 0);
      this.cEmail.MinimumSize = new Size(310, 20);
      this.cEmail.Multiline = true;
      this.cEmail.Name = "cEmail";
      this.cEmail.RootElement.MaxSize = new Size(0, 0);
      this.cEmail.RootElement.MinSize = new Size(310, 20);
      this.cEmail.RootElement.StretchVertically = true;
      this.cEmail.Size = new Size(310, 20);
      this.cEmail.TabIndex = 10;
      this.cEmail.TabStop = false;
      this.cEmail.ThemeName = "ThemeMain";
      this.cPanel.bAero = false;
      this.cPanel.bAutoSize = false;
      this.cPanel.Location = new Point(363, 101);
      this.cPanel.Name = "cPanel";
      this.cPanel.Size = new Size(200, 100);
      this.cPanel.TabIndex = 24;
      this.cPanel.Text = "aeroPanel1";
      this.AutoScaleMode = AutoScaleMode.None;
      this.AutoSize = true;
      this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.ClientSize = new Size(499, 640);
      this.Controls.Add(this.cTable);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormMall";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.Text = "CafePress Collage Mall";
      this.ThemeName = "ThemeForm";
      ((ISupportInitialize) this.cLabelProduct).EndInit();
      this.cLabelProduct.ResumeLayout(false);
      this.cLabelProduct.PerformLayout();
      ((ISupportInitialize) this.radLabel1).EndInit();
      ((ISupportInitialize) this.cProducts).EndInit();
      ((ISupportInitialize) this.cWaitingBar).EndInit();
      this.cTable.ResumeLayout(false);
      this.cTable.PerformLayout();
      ((ISupportInitialize) this.cPicture).EndInit();
      ((ISupportInitialize) this.cDescriptionLabel).EndInit();
      ((ISupportInitialize) this.cDescription).EndInit();
      ((ISupportInitialize) this.cBtnGoToStore).EndInit();
      ((ISupportInitialize) this.cBtnCancel).EndInit();
      ((ISupportInitialize) this.cEmail).EndInit();
      ((ISupportInitialize) this.cPanel).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    /// <summary>
    /// Matches ThreadFinished so that BeginInvoke can call it again on the UI thread.
    /// </summary>
    private delegate void DelegateThreadFinished(string info);
  }
}
