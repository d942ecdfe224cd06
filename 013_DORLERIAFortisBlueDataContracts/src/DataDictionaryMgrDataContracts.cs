using System;
using System.Runtime.Serialization;
using DORLERIA.FortisBlue.Util;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>
    /// Contains the database fields' data types.
    /// </summary>
    [DataContract]
    public class DataDictionaryGetFieldDataTypesResponse : RespondBase
    {
        /// <summary>
        /// Not itself serialized. Only the DataDictionaryFieldDataTypes property below, marked
        /// [DataMember], goes over the wire. The field stays null until the service sets it.
        /// </summary>
        private DataDictionaryFieldDataType[] dataDictionaryFieldDataTypes;

        /// <summary>
        /// Contains an array of <see cref="DataDictionaryFieldDataType"/>.
        /// </summary>
        [DataMember]
        public DataDictionaryFieldDataType[] DataDictionaryFieldDataTypes
        {
            // A client receives null rather than an empty array when the service never assigned
            // the list, so callers must check for null before iterating.
            get { return this.dataDictionaryFieldDataTypes; }
            // The DataContractSerializer needs this setter to fill the property when the message
            // is read on the client side.
            set { this.dataDictionaryFieldDataTypes = value; }
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public DataDictionaryGetFieldDataTypesResponse() { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        public DataDictionaryGetFieldDataTypesResponse(UserInfo userInfo) : base(userInfo) { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        /// <param name="resultInfo">Information of the result of a performed service.</param>
        public DataDictionaryGetFieldDataTypesResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }
    }

    /// <summary>
    /// A representation of the data dictionaries fields used in the database.
    /// </summary>
    [DataContract]
    public class DataDictionariesGetRequest : RequestBase
    {
        /// <summary>
        /// We use this object to retrieve a list of <see cref="DataDictionaryField"/>.
        /// </summary>        
        public DataDictionariesGetRequest() { }
    }

    /// <summary>
    /// A representation of the data dictionaries fields used in the database.
    /// </summary>
    [DataContract]
    public class DataDictionariesGetResponse : RespondBase
    {
        /// <summary>
        /// Starts out null. The serializer skips constructors when it builds this object, so a
        /// field initializer here would not run on the receiving side.
        /// </summary>
        private DataDictionaryField[] dataDictionaryFields;

        /// <summary>
        /// Array of data dictionary fields.
        /// </summary>
        [DataMember]
        public DataDictionaryField[] DataDictionaryFields
        {
            // Null and an empty array are different on the wire. Callers should treat null as "no
            // list sent", not as zero fields.
            get { return this.dataDictionaryFields; }
            // The setter must stay public, or at least exist, so the serializer can assign the
            // array it reads.
            set { this.dataDictionaryFields = value; }
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public DataDictionariesGetResponse() { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        public DataDictionariesGetResponse(UserInfo userInfo) : base(userInfo) { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        /// <param name="resultInfo">Information of the result of a performed service.</param>
        public DataDictionariesGetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }
    }

    /// <summary>
    /// We use this object to request a Data Dictionary Field.
    /// </summary>
    [DataContract]
    public class DataDictionaryFieldGetRequest : RequestBase
    {
        /// <summary>
        /// An unset Guid is Guid.Empty. A request sent without assigning DDFieldID therefore asks
        /// for the all-zero ID rather than failing locally.
        /// </summary>
        private Guid ddFieldID;

        /// <summary>
        /// Unique ID of the requested <see cref="DataDictionaryField"/>.
        /// </summary>
        [DataMember]
        public Guid DDFieldID
        {
            // The property name is the data member name on the wire. Renaming it breaks clients
            // built against the current contract unless a Name is given in [DataMember].
            get { return this.ddFieldID; }
            // No validation is done here. Any Guid, including Guid.Empty, is accepted and passed
            // to the service as is.
            set { this.ddFieldID = value; }
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public DataDictionaryFieldGetRequest() { }
    }

    /// <summary>
    /// We use this request to retrieve a field in the Data Dictionary list.
    /// </summary>
    [DataContract]
    public class DataDictionaryFieldGetResponse : RespondBase
    {
        /// <summary>
        /// Null when the service found nothing or did not fill the reply. The outcome is carried
        /// separately in the base class result.
        /// </summary>
        private DataDictionaryField dataDictionaryField;

        /// <summary>
        /// Field in the Data Dictionary list.
        /// </summary>
        [DataMember]
        public DataDictionaryField DataDictionaryField
        {
            // The same DataDictionaryField type is used for the get, add and update messages, so a
            // change to that type affects all three.
            get { return this.dataDictionaryField; }
            // Assigned by the service before the reply is sent. Deserialization also goes through
            // this setter.
            set { this.dataDictionaryField = value; }
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public DataDictionaryFieldGetResponse() { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        public DataDictionaryFieldGetResponse(UserInfo userInfo) : base(userInfo) { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        /// <param name="resultInfo">Information of the result of a performed service.</param>
        public DataDictionaryFieldGetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }
    }

    /// <summary>
    /// We use this request to add a field to the Data Dictionary list.
    /// </summary>
    [DataContract]
    public class DataDictionaryFieldAddRequest : RequestBase
    {
        /// <summary>
        /// The whole field object is sent. Its own ID, if it has one, is not used to return the new
        /// ID, which comes back in DataDictionaryFieldAddResponse.DDFieldID.
        /// </summary>
        private DataDictionaryField dataDictionaryField;

        /// <summary>
        /// Field to add to the Data Dictionary list.
        /// </summary>
        [DataMember]
        public DataDictionaryField DataDictionaryField
        {
            // Null when the client never assigned a field. Nothing in this class prevents sending
            // such a request.
            get { return this.dataDictionaryField; }
            // Stores the reference as given. Later changes by the caller to the same object before
            // sending are included in the message.
            set { this.dataDictionaryField = value; }
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public DataDictionaryFieldAddRequest() { }
    }

    /// <summary>
    /// We use this request to add a field to the Data Dictionary list.
    /// </summary>
    [DataContract]
    public class DataDictionaryFieldAddResponse : RespondBase
    {
        /// <summary>
        /// Remains Guid.Empty when the reply is built without setting it, for example on a failed
        /// add. Read the result from the base class before using it.
        /// </summary>
        private Guid ddFieldID;

        /// <summary>
        /// Unique ID of the new field added to the Data Dictionary list.
        /// </summary>
        [DataMember]
        public Guid DDFieldID
        {
            // This is the only way the caller learns the ID of the field just added.
            get { return this.ddFieldID; }
            // Set by the service on success. A deserialized reply also fills it through here.
            set { this.ddFieldID = value; }
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public DataDictionaryFieldAddResponse() { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        public DataDictionaryFieldAddResponse(UserInfo userInfo) : base(userInfo) { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        /// <param name="resultInfo">Information of the result of a performed service.</param>
        public DataDictionaryFieldAddResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }
    }

    /// <summary>
    /// We use this object to request the change to a Data Dictionary Field.
    /// </summary>
    [DataContract]
    public class DataDictionaryFieldUpdateRequest : RequestBase
    {
        /// <summary>
        /// Carries the full updated field. The reply returns no field, so a caller wanting the
        /// stored state must ask for it again with DataDictionaryFieldGetRequest.
        /// </summary>
        private DataDictionaryField dataDictionaryField;

        /// <summary>
        /// Updated information of the field.
        /// </summary>
        [DataMember]
        public DataDictionaryField DataDictionaryField
        {
            // The serializer writes and reads this member by its property name.
            get { return this.dataDictionaryField; }
            // Null is accepted and sent without complaint.
            set { this.dataDictionaryField = value; }
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public DataDictionaryFieldUpdateRequest() { }
    }

    /// <summary>
    /// We use this response to update a field in the Data Dictionary list.
    /// </summary>
    [DataContract]
    public class DataDictionaryFieldUpdateResponse : RespondBase
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public DataDictionaryFieldUpdateResponse() { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        public DataDictionaryFieldUpdateResponse(UserInfo userInfo) : base(userInfo) { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        /// <param name="resultInfo">Information of the result of a performed service.</param>
        public DataDictionaryFieldUpdateResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }
    }

    /// <summary>
    /// We use this request to delete a field in the Data Dictionary list.
    /// </summary>
    [DataContract]
    public class DataDictionaryFieldDeleteRequest : RequestBase
    {
        /// <summary>
        /// Guid.Empty when not assigned, which still produces a well-formed delete request.
        /// </summary>
        private Guid ddFieldID;

        /// <summary>
        /// ID of a Data Dictionary field to delete.
        /// </summary>
        [DataMember]
        public Guid DDFieldID
        {
            // Uses the same member name, DDFieldID, as the get request and the add response, so
            // the ID from an add can be passed straight to delete.
            get { return this.ddFieldID; }
            // No check that the ID exists. Any outcome is reported through the response's base
            // class.
            set { this.ddFieldID = value; }
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public DataDictionaryFieldDeleteRequest() { }
    }

    /// <summary>
    /// We use this response to delete a field in the Data Dictionary list.
    /// </summary>
    [DataContract]
    public class DataDictionaryFieldDeleteResponse : RespondBase
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public DataDictionaryFieldDeleteResponse() { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        public DataDictionaryFieldDeleteResponse(UserInfo userInfo) : base(userInfo) { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        /// <param name="resultInfo">Information of the result of a performed service.</param>
        public DataDictionaryFieldDeleteResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }
    }
}
