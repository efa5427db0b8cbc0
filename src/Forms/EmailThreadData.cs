/*
 * Bundles into one object the email form, the view, the recipient, name and message text, and an
 * image path. The constructor sets only those six; imageFormat, finalSize, DPI and bStopThread
 * stay at their defaults until assigned.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Security.Cryptography;
using OBLARIA.Components;

namespace OBLARIA.Forms
{
    public class EmailThreadData
    {
        public ViewControl cView;
        public FormEmail formEmail;
        public string txtEmail;
        public string txtName;
        public string txtMessage;
        public string pathImageFile;
        public bool bStopThread;

        public ImageFormat imageFormat;
        public Size finalSize;
        public SizeF DPI;

        public EmailThreadData(FormEmail _formEmail, ViewControl _cView, string _textEmail,
            string _txtName, string _txtMessage, string _pathImageFile)
        {
            formEmail = _formEmail;
            cView = _cView;
            txtEmail = _textEmail;
            txtName = _txtName;
            txtMessage = _txtMessage;
            pathImageFile = _pathImageFile;
        }
    }
}
