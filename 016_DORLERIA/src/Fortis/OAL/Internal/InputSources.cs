/*
 * Maps a data type name to the list of metadata sources that may supply a field of that type. The
 * constants are the display names of each source, grouped by the prefix in their text. GetSources
 * matches the type name against the DataTypes constants and builds the array fresh on every call.
 * DataTypes.GetDataTypes relies on that, attaching each result to its own contract without sharing
 * state between entries.
 */
using System;

using DORLERIA.FortisBlue.Util;

namespace DORLERIA.Fortis.OAL.Internal
{
    public class InputSources
    {
        //These values hold the public names of the given input source
        public const string UserProvided = "User Provided";
        public const string Creator = "Creator";
        public const string LastModifiedBy = "Last Modified By";
        public const string DateCreated = "Date Created";
        public const string DateModified = "Date Modified";
        public const string DateOriginated = "Date Originated";
        public const string DocumentDescription = "Document Description";
        public const string DocumentPageCount = "Document Page Count";
        /// <summary>
        /// These values are exactly what GetSources returns, so editing a string changes the names
        /// callers receive even though the constant names stay the same.
        /// </summary>
        public const string ApplicationName = "Office - Application Name";
        public const string Author = "Office - Author";
        public const string Category = "Office - Category";
        public const string CharacterCount = "Office - Character Count";
        public const string CharacterCountWithSpaces = "Office - Character Count With Spaces";
        public const string Comments = "Office - Comments";
        public const string Company = "Office - Company";
        public const string OfficeDateCreated = "Office - Date Created";
        public const string DateLastPrinted = "Office - Date Last Printed";
        public const string DateLastSaved = "Office - Date Last Saved";
        public const string HiddenSlideCount = "Office - Hidden Slide Count";
        public const string Keywords = "Office - Keywords";
        public const string LastSavedBy = "Office - Last Saved By";
        public const string LineCount = "Office - Line Count";
        public const string Manager = "Office - Manager";
        public const string MultimediaCount = "Office - Multimedia Clip Count";
        public const string NoteCount = "Office - Note Count";
        public const string PageCount = "Office - Page Count";
        public const string ParagraphCount = "Office - Paragraph Count";
        public const string PresentationFormat = "Office - Presentation Format";
        public const string RevisionNumber = "Office - Revision Number";
        public const string SharedDocument = "Office - Shared Document";
        public const string SlideCount = "Office - Slide Count";
        public const string Subject = "Office - Subject";
        public const string Template = "Office - Template";
        public const string Title = "Office - Title";
        public const string TotalEditTime = "Office - Total Edit Time";
        public const string Version = "Office - Version";
        public const string WordCount = "Office - Word Count";
        /// <summary>
        /// These constants name message fields; DateReceived and SentOn appear in both the date and
        /// the character lists.
        /// </summary>
        public const string ConversationTopic = "MSG - Conversation Topic";
        public const string DateReceived = "MSG - Date Received";
        public const string FromName = "MSG - From Name";
        public const string FromEmail = "MSG - From Email";
        public const string Importance = "MSG - Importance";
        public const string ReceivedByName = "MSG - Received By Name";
        public const string RecipientsAll = "MSG - Recipients: All";
        public const string RecipientsBCC = "MSG - Recipients: BCC";
        public const string RecipientsCC = "MSG - Recipients: CC";
        public const string RecipientsTo = "MSG - Recipients: To";
        public const string ReplyTo = "MSG - Reply To";
        public const string SentOn = "MSG - Sent On";
        /// <summary>
        /// The two PDF sources are offered only for character types.
        /// </summary>
        public const string PdfCreator = "PDF - Creator";
        public const string Producer = "PDF - Producer";

        /// <summary>
        /// Matching is an exact, case-sensitive string comparison against the DataTypes constants,
        /// so "integer" or a null type both fall to the default branch and get only UserProvided.
        /// Each branch lists UserProvided first and builds a new array per call, so callers may
        /// change the result freely.
        /// </summary>
        public string[] GetSources(string dataType)
        {
            switch (dataType)
            {
                // Both integer types take the count-like sources; GetSources(DataTypes.Integer)
                // returns 14 names: UserProvided, then DocumentPageCount, then the Office counts,
                // revision number and version.
                case DataTypes.Integer:
                case DataTypes.ShortInteger:
                    return new string[] { UserProvided,
                        DocumentPageCount,
                        CharacterCount,
                        CharacterCountWithSpaces,
                        HiddenSlideCount,
                        LineCount,
                        MultimediaCount,
                        NoteCount,
                        PageCount,
                        ParagraphCount,
                        RevisionNumber,
                        SlideCount,
                        Version,
                        WordCount
                 };

                // Decimal, real and currency values can only be entered by the user; no document
                // property feeds them.
                case DataTypes.Decimal:
                case DataTypes.RealNumber:
                case DataTypes.Currency:
                    return new string[] { UserProvided,
                    };

                // Date types take the 9 date-bearing sources, mixing the unprefixed dates with MSG
                // DateReceived and SentOn and the three Office dates.
                case DataTypes.Date:
                case DataTypes.DateTime:
                    return new string[] { UserProvided,
                        DateCreated,
                        DateModified,
                        DateOriginated,
                        DateReceived,
                        SentOn,
                        OfficeDateCreated,
                        DateLastPrinted,
                        DateLastSaved
                    };
                // Character types accept 47 of the 51 sources: every constant except DateCreated,
                // DateModified, DateOriginated and DocumentPageCount. Numeric and date properties
                // such as WordCount or SentOn can therefore also land in a text field.
                case DataTypes.Character:
                case DataTypes.UnicodeCharacter:
                    return new string[] { UserProvided,
                        Creator,
                        DocumentDescription,
                        LastModifiedBy,
                        ConversationTopic,
                        DateReceived,
                        FromEmail,
                        FromName,
                        Importance,
                        ReceivedByName,
                        RecipientsAll,
                        RecipientsBCC,
                        RecipientsCC,
                        RecipientsTo,
                        ReplyTo,
                        SentOn,
                        ApplicationName,
                        Author,
                        Category,
                        CharacterCount,
                        CharacterCountWithSpaces,
                        Comments,
                        Company,
                        OfficeDateCreated,
                        DateLastPrinted,
                        DateLastSaved,
                        HiddenSlideCount,
                        Keywords,
                        LastSavedBy,
                        LineCount,
                        Manager,
                        MultimediaCount,
                        NoteCount,
                        PageCount,
                        ParagraphCount,
                        PresentationFormat,
                        RevisionNumber,
                        SharedDocument,
                        SlideCount,
                        Subject,
                        Template,
                        Title,
                        TotalEditTime,
                        Version,
                        WordCount,
                        PdfCreator,
                        Producer
                    };
                // Reached by Boolean, which DataTypes declares but which matches no case here, and
                // by any unknown, misspelled or null name.
                default:
                    return new string[] { UserProvided };
            }
        }
    }
}
