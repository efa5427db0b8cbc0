using System;
using OBLARIA.App_Code;
using System.Drawing;
namespace OBLARIA.App_Code
{
    /// <summary>
    ///  Khung+ mặt nạ có thể chọn thêm
    ///  là một trong những khung mẫu, ngoài ra người sử dụng có thể tải thêm được
    /// </summary>
    [Serializable]
    public class ViewTemplatePhoto : ViewTemplate
    {
        public BitmapStream StreamFrame = null;
        public BitmapStream StreamMask = null;
        public PaddingFactor padFactor=null;///thiết lập tỷ lệ tối thiểu cho khung,ứng với padX,padY
        public PointF ptCenterPhotoFrame;
        public float zoom = 0;
        private String pathFrame="";
        private String pathMask="";
        /// <summary>
        /// Stored through MakePathRelative and returned through MakeFullPath, so the template keeps
        /// a relative path while callers always get a full one.
        /// </summary>
        public String _pathFrame { 
            get{
                return MakeFullPath(pathFrame);
            }    
            set{
                pathFrame=MakePathRelative(value);
            }    
        }
        public String _pathMask { 
            get{
                return MakeFullPath(pathMask);
            }    
            set{
                pathMask=MakePathRelative(value);
            }    
        }
        /// <summary>
        /// Tạo một Template từ một View Current
        /// </summary>
        /// <param name="ePhoto"></param>
        public ViewTemplatePhoto(ViewPagePhoto ePhoto, bool bRelativePath1)
            : base()
        {
            // If reading ePhoto throws, the fields assigned before that point keep their values
            // and the rest stay at their defaults. The error is only shown.
            try
            {
                this.StreamFrame = ePhoto.StreamFrame;
                this._pathFrame = ePhoto.pathFrame;
                this.StreamMask = ePhoto.StreamMask;
                this._pathMask = ePhoto.pathMask;
                this.padFactor = ePhoto.padFactor;
                this.ptCenterPhotoFrame = ePhoto.ptCenterPhotoFrame;
                this.zoom = ePhoto.zoom;//lưu mức chia tỉ lệ
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); }
        }

        /// <summary>
        /// Đổ dữ liệu vào một đối tượng cụ thể (tạo mới)
        /// </summary>
        /// <param name="cView1"></param>
        /// <returns></returns>
        public ViewPageObject NewObject(OBLARIA.Components.ViewControl cView1)
        {
            // Returns null after showing the error if any step fails.
            try
            {
                //tạo một đối tượng mới
                ViewPagePhoto ePhoto1 = new ViewPagePhoto(cView1,  false);
                ePhoto1.SetStreamFrame(this.StreamFrame, false, false);
                ePhoto1.SetStreamMask(this.StreamMask, false, false);
                ePhoto1.pathFrame = this._pathFrame;
                ePhoto1.pathMask = this._pathMask;
                ePhoto1.padFactor = this.padFactor;
                ePhoto1.ptCenterPhotoFrame = this.ptCenterPhotoFrame;
                // A zoom of 0 (the field default) is written back into the template as 1 before
                // copying, so new objects never get zoom 0.
                if (this.zoom == 0) this.zoom = 1;
                ePhoto1.zoom = this.zoom;
                return ePhoto1;
            }
            catch (Exception ex) { Messages.ShowErrorForm(ex); return null; }
        }
    }
}
