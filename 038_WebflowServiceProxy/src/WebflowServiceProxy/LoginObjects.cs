using System.Collections;

namespace WebflowServiceProxy
{
    /// <summary>
    /// A role the logged-in user holds, directly or inherited from a group, with the user it is
    /// held for when out of the office.
    /// </summary>
    public class LoginRole
    {
        public bool bInherited;
        public string strRoleName;
        public string strRoleDescription;
        public string strInheritedFrom;
        public string strUser;
        public string strUserID;
        public string strUserEmail;
        public string strOutOfTheOfficeUser;
        public string strOutOfTheOfficeUserID;
        public string strOutOfTheOfficeUserEmail;
        public bool bOpenStep;
        public string strOpenStepName;
    }

    /// <summary>
    /// A step ("Step") or web shortcut ("Internet", else a FormIt form) the user reaches through
    /// the role lRole; objObject holds its settings.
    /// </summary>
    public class LoginWebflowObject
    {
        public object objObject;
        public string strObjectType;
        public LoginRole lRole;
    }

    /// <summary>
    /// A process with the user's steps and web shortcuts in it.
    /// </summary>
    public class LoginProcess
    {
        public ProcessSettings psProcess;
        public int iNumberOfMemberStepsInProcess;
        public int iNumberOfMemberWebShortcutsAndFormsInProcess;
        public ArrayList alWebflowObjects = new ArrayList();
    }

    /// <summary>
    /// How a step execute action queues the documents its query finds.
    /// </summary>
    public enum ProcessType
    {
        EachDocument = 0,
        AllDocumentsAsOneItem = 1
    }

    /// <summary>
    /// What a step execute action does when its query finds no document.
    /// </summary>
    public enum NoDocHandler
    {
        DoNothing = 0,
        RunAnyway = 1
    }
}
