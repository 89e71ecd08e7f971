/*
 * Ties the software cover view to the shared EntryView behaviour, recommending from the "Software"
 * category.
 */
using MediaBase.ViewModels;

namespace MediaBase.Views
{
    /// <summary>
    /// Cover view of the softwares; edits go through MaskSoftware.
    /// </summary>
    public partial class CoverViewSoftware
    {
        public CoverViewSoftware(MainView mainview)
            : base(mainview)
        {
            InitializeComponent();
            Connect();
        }

        protected override string Category
        {
            get { return "Software"; }
        }

        public override void CallMask()
        {
            MaskViewModel vm = new MaskViewModel(new MaskSoftware(mainview));
            vm.InjectDataContext(Data.SoftwareSelected);
            // On OK, Edit puts the edited copy from Software in place of UndoSoftware in
            // Data.Softwares and re-sorts it by title.
            Edit(vm, Data.Softwares, v => v.Software, v => v.UndoSoftware);
        }
    }
}
