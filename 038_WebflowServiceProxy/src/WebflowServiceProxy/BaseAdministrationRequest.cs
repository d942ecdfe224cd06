/*
 * Defines the abstract bases for the request and response data contracts in this namespace, so
 * each operation's payload starts with a shared set of members. Each base is marked [DataContract]
 * and exposes its state only through [DataMember] properties over private fields, so the property
 * names, not the field names, become the serialized member names. A derived contract that is also
 * marked [DataContract] serializes the base's members before its own. Request bases carry the
 * caller's UserInfo and the response base carries a ResultInfo. Being abstract, none of these can
 * be created or sent on its own; only a concrete subclass can.
 */
using System;

using System.Runtime.Serialization; //added for the fb

using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceProcess;
using System.ServiceModel.Web;
using System.Runtime.Serialization.Json;
using System.ServiceModel.Description;
using System.Web;

using WTIFB = DORLERIA.FortisBlue;
using DORLERIA.FortisBlue.Util;

namespace WebflowServiceProxy
{
    //needed for the fb
    [DataContract]
    public abstract class CBaseAdministrationRequest
    {
        /// <summary>
        /// Backing field only; it has no [DataMember], so the serializer reads and writes it
        /// through the UserInfo property below.
        /// </summary>
        private DORLERIA.FortisBlue.DataContracts.UserInfo uiUserInfo;

        [DataMember]
        public DORLERIA.FortisBlue.DataContracts.UserInfo UserInfo
        {
            get { return uiUserInfo; }
            set { uiUserInfo = value; }
        }

    }

    //needed for the fb
    [DataContract]
    public abstract class CBaseDocumentRequest
    {
        /// <summary>
        /// Same shape as CBaseAdministrationRequest but a separate type, so contracts derived from
        /// one are not assignable to the other; LoggedInUser derives from this one, so every
        /// logged-in user entry carries a UserInfo.
        /// </summary>
        private DORLERIA.FortisBlue.DataContracts.UserInfo uiUserInfo;

        [DataMember]
        public DORLERIA.FortisBlue.DataContracts.UserInfo UserInfo
        {
            get { return uiUserInfo; }
            set { uiUserInfo = value; }
        }

    }

    //needed for the fb
    [DataContract]
    public abstract class CBaseGetAllRequest
    {
        /// <summary>
        /// DocType is a plain string with no check here; if the key is absent from an incoming
        /// payload, it stays null.
        /// </summary>
        private string strDocType;
        private DORLERIA.FortisBlue.DataContracts.UserInfo uiUserInfo;

        [DataMember]
        public string DocType
        {
            get { return strDocType; }
            set { strDocType = value; }
        }

        [DataMember]
        public DORLERIA.FortisBlue.DataContracts.UserInfo UserInfo
        {
            get { return uiUserInfo; }
            set { uiUserInfo = value; }
        }

    }

    //needed for the fb
    [DataContract]
    public abstract class CBaseSaveGeneralRequest
    {
        /// <summary>
        /// Holds the same members as CBaseSaveRequest except the three DocType fields.
        /// </summary>
        private string strName;
        private string strDescription;
        private string strAction;
        private DORLERIA.FortisBlue.DataContracts.UserInfo uiUserInfo;

        [DataMember]
        public string Name
        {
            get { return strName; }
            set { strName = value; }
        }

        [DataMember]
        public string Description
        {
            get { return strDescription; }
            set { strDescription = value; }
        }

        [DataMember]
        public string Action
        {
            get { return strAction; }
            set { strAction = value; }
        }

        [DataMember]
        public DORLERIA.FortisBlue.DataContracts.UserInfo UserInfo
        {
            get { return uiUserInfo; }
            set { uiUserInfo = value; }
        }

    }

    //needed for the fb
    [DataContract]
    public abstract class CBaseSaveRequest
    {
        private string strName;
        private string strDescription;
        private string strDocType;
        private string strDocTypeID;
        private string strAction;
        /// <summary>
        /// The dirty marker is a string rather than a bool, so the contract puts no limit on its
        /// values and whatever reads it must interpret the text.
        /// </summary>
        private string strDocTypeDirty;
        private DORLERIA.FortisBlue.DataContracts.UserInfo uiUserInfo;

        [DataMember]
        public string Name
        {
            get { return strName; }
            set { strName = value; }
        }

        [DataMember]
        public string Description
        {
            get { return strDescription; }
            set { strDescription = value; }
        }

        [DataMember]
        public string DocType
        {
            get { return strDocType; }
            set { strDocType = value; }
        }

        [DataMember]
        public string DocTypeID
        {
            get { return strDocTypeID; }
            set { strDocTypeID = value; }
        }

        [DataMember]
        public string Action
        {
            get { return strAction; }
            set { strAction = value; }
        }

        [DataMember]
        public string DocTypeDirty
        {
            get { return strDocTypeDirty; }
            set { strDocTypeDirty = value; }
        }

        [DataMember]
        public DORLERIA.FortisBlue.DataContracts.UserInfo UserInfo
        {
            get { return uiUserInfo; }
            set { uiUserInfo = value; }
        }

    }

    //needed for the fb
    [DataContract]
    public abstract class CBaseDeleteRequest
    {
        private string strName;
        private DORLERIA.FortisBlue.DataContracts.UserInfo uiUserInfo;

        [DataMember]
        public string Name
        {
            get { return strName; }
            set { strName = value; }
        }

        [DataMember]
        public DORLERIA.FortisBlue.DataContracts.UserInfo UserInfo
        {
            get { return uiUserInfo; }
            set { uiUserInfo = value; }
        }

    }

    //needed for the fb
    [DataContract]
    public abstract class CBaseResponse
    {
        /// <summary>
        /// Every response subclass inherits this member, so a subclass that adds nothing, such as
        /// WebflowSaveGeneralJSONResponse, serializes to just ResultInfo.
        /// </summary>
        private DORLERIA.FortisBlue.DataContracts.ResultInfo riResultInfo;

        [DataMember]
        public DORLERIA.FortisBlue.DataContracts.ResultInfo ResultInfo
        {
            get { return riResultInfo; }
            set { riResultInfo = value; }
        }

    }
}
