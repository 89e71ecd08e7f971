namespace MediaBase.Views.Mask
{
    /// <summary>A mask window that edits one entry through a MaskViewModel.</summary>
    public interface IMaskView
    {
        string Identifier { get; set; }

        void SetGlobalDataContext(object datacontext);
    }
}
