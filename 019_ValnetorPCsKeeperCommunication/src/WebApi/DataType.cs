namespace Valnetor.PCsKeeper.Communication.WebApi
{
    /// <summary>Body format of WebUtils' posts.</summary>
    public enum DataType
    {
        Json
    }
}
