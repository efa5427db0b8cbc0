/*
 * Bundles what a mall job needs: the form, the view, the e-mail, name and message text, and an
 * image path. Its constructor sets these six fields, while the stop flag, image format, final size
 * and DPI keep their defaults until they are assigned.
 */
using System.Drawing;
using System.Drawing.Imaging;
using OBLARIA.Components;
namespace OBLARIA.Forms
{
  public class MallThreadData
  {
    public ViewControl cView = null;
    public FormMall formMall = null;
    public string txtEmail = "";
    public string txtName = "";
    public string txtMessage = "";
    public string pathImageFile = "";
    public bool bStopThread = false;
    public ImageFormat imageFormat = null;
    public Size finalSize = new Size(0, 0);
    public SizeF DPI = new SizeF(0.0f, 0.0f);

    public MallThreadData(FormMall _formMall, ViewControl _cView, string _textEmail, string _txtName, string _txtMessage, string _pathImageFile)
    {
      this.formMall = _formMall;
      this.cView = _cView;
      this.txtEmail = _textEmail;
      this.txtName = _txtName;
      this.txtMessage = _txtMessage;
      this.pathImageFile = _pathImageFile;
    }
  }
}
