/*
 * Builds DocumentOCRRecognition objects from a database and id through one shared factory instance
 * from GetFactory; CreateObject gives the base factory the same construction.
 */
using System;

namespace DORLERIA.Fortis.OAL.Internal
{
    public class DocumentOCRRecognitionFactory : BaseFactory
    {
        /// <summary>
        /// Private so that GetFactory is the only way to get an instance.
        /// </summary>
        private DocumentOCRRecognitionFactory()
        {

        }

        public static DocumentOCRRecognitionFactory GetFactory()
        {
            if (_factory == null)
            {
                // The second null check under the lock stops two threads that both saw null from
                // each creating a factory.
                lock (syncRoot)
                {
                    if (_factory == null)
                        _factory = new DocumentOCRRecognitionFactory();
                }
            }
            return _factory;
        }

        /// <summary>
        /// Builds a new object on every call; nothing is cached per id.
        /// </summary>
        public DocumentOCRRecognition GetDocumentOCRRecognition(Database db, Guid id)
        {
            DocumentOCRRecognition targetObject = new DocumentOCRRecognition(db, id);
            return targetObject;
        }

        protected override object CreateObject(Database db, Guid id)
        {
            DocumentOCRRecognition targetObject = new DocumentOCRRecognition(db, id);
            return targetObject;
        }

        private static volatile DocumentOCRRecognitionFactory _factory = null;
        private static object syncRoot = new Object();
    }
}
