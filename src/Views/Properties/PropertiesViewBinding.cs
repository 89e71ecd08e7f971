using System.Windows;
using MediaBase.Data;
using MediaBase.Views.Properties;

namespace MediaBase.Views.Properties
{
    public partial class PropertiesView : Window
    {

        /// <summary>
        /// Gets or sets the memory perc.
        /// </summary>
        /// <value>The memory perc.</value>
        public double MemoryPerc { get; set; }

        /// <summary>
        /// Set in the constructor before InitializeComponent; later changes raise no change
        /// notification.
        /// </summary>
        public DatabaseProperties Properties { get; set; }
    }
}
