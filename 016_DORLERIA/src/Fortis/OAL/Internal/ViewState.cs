using System;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// A page's saved view state, stored per user and page URL by ViewStateAPI; for the
    /// application-wide key only ApplicationViewState is stored.
    /// </summary>
    [Serializable]
    public class ViewState
    {
        public string UrlPath;
        public AppViewState ApplicationViewState;
    }

    /// <summary>The application-wide view state of a user.</summary>
    [Serializable]
    public class AppViewState
    {
    }
}
