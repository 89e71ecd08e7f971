/*
 * Shows one entry as a 3D cube image, with the entry as its data context.
 */
using MediaBase.Data;

namespace MediaBase.Views.RotateView
{
    /// <summary>
    /// 3D cube image
    /// </summary>
    public partial class CubeImage
    {
        public CubeImage(EntryBase entry)
        {
            this.DataContext = entry;
            InitializeComponent();
        }
    }
}
