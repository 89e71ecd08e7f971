namespace MediaBase.Manager.Authentication
{
    /// <summary>The answers of the licence server, as AuthManager.authenticate reads them.</summary>
    public enum AuthResult
    {
        Success,
        Unknown,
        TooManyInstalls,
        DataMismatch,
        NoResponse,
        ServerProblem,
        NotActive
    }
}
