/*
 * Holds the page rotations requested for a document and applies a rotation to an image. A
 * DocumentRotations is built empty or from an ArrayList of (FileID, page, degree) triples. The PDF
 * renderer scans PageRotations for entries that match a file and a zero-based page index and calls
 * ApplyRotation on each match. Both types compare by value and return a constant hash code, which
 * keeps value equality consistent with hashing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

namespace DORLERIA.RenditionEngine.RenditionBase
{
    public class DocumentRotations
    {
        // The InnerArray index define different elements in the arrays
        private const int ROTATEARRAY_FILEID = 0;
        private const int ROTATEARRAY_FILEPAGENUM = 1;
        private const int ROTATEARRAY_ROTATION = 2;

        private List<PageRotation> pageRotations;

        /// <summary>
        /// This property returns an arraylist of file page rotations
        /// </summary>
        public List<PageRotation> PageRotations
        {
            get { return pageRotations; }
        }


        /// <summary>
        /// Constructor that takes an arraylist of FileID,PageNum, Rotation values and converts it to 
        /// a list of PageRotation
        /// 
        /// This is used with web services as a crossprocess way of sending and recieving PageRotations
        /// Without a service wrapper, this would not be neccessary because a list would be used
        /// </summary>
        /// <param name="inRotations"></param>
        public DocumentRotations(System.Collections.ArrayList inRotations)
        {
            pageRotations = new List<PageRotation>();

            // Each element must itself be an ArrayList holding exactly a Guid, a boxed int and a
            // boxed short. Unboxing needs the exact type, so a rotation passed as the int 90
            // throws InvalidCastException.
            foreach (ArrayList ar in inRotations)
            {
                PageRotation pr = new PageRotation();
                pr.FileID = (System.Guid)ar[ROTATEARRAY_FILEID];
                pr.PageNum = (int)ar[ROTATEARRAY_FILEPAGENUM];
                pr.RotationDegree = (short)ar[ROTATEARRAY_ROTATION];

                pageRotations.Add(pr);
            }
        }

        public DocumentRotations()
        {
            pageRotations = new List<PageRotation>();
        }

        /// <summary>
        /// Order does not matter: the counts must agree and each rotation in d1 must have an equal
        /// entry in d2. A null operand throws NullReferenceException.
        /// </summary>
        public static bool operator ==(DocumentRotations d1, DocumentRotations d2)
        {
            if (d1.PageRotations.Count != d2.PageRotations.Count)
                return false;

            foreach (PageRotation pr1 in d1.PageRotations)
            {
                bool found = false;
                foreach (PageRotation pr2 in d2.PageRotations)
                {
                    if (pr2 == pr1)
                        found = true;
                }

                if (!found)
                    return false;
            }

            return true;
        }

        public static bool operator !=(DocumentRotations d1, DocumentRotations d2)
        {
            return !(d1 == d2);
        }

        public override bool Equals(object o)
        {
            try
            {
                // A null argument or an argument of another type fails in the comparison or in the
                // cast, and the catch turns that failure into false.
                return this == (DocumentRotations)o;
            }
            catch
            {
                return false;
            }
        }

        public override int GetHashCode()
        {
            // Every instance hashes to 0, so equal objects always get equal hashes, but all
            // instances share one bucket.
            return 0;
        }

        public bool hasRotations()
        {
            if (pageRotations.Count > 0)
                return true;
            else
                return false;
        }

    }

    public class PageRotation
    {
        private Guid fileID;
        private int pageNum;
        //atalasoft limits the command that only takes an int from 0-270
        private short rotationDegree;

        public Guid FileID
        {
            get { return fileID; }
            set { fileID = value; }
        }

        public int PageNum
        {
            get { return pageNum; }
            set { pageNum = value; }
        }

        public short RotationDegree
        {
            get { return rotationDegree; }
            set { rotationDegree = value; }
        }

        /// <summary>
        /// Returns the result image of the rotate command. DrawPages compares that image with the
        /// input and disposes both when they differ.
        /// </summary>
        public Atalasoft.Imaging.AtalaImage ApplyRotation(Atalasoft.Imaging.AtalaImage img)
        {
            Atalasoft.Imaging.ImageProcessing.Transforms.RotateCommand cmd = new Atalasoft.Imaging.ImageProcessing.Transforms.RotateCommand((double)this.RotationDegree);
            Atalasoft.Imaging.ImageProcessing.ImageCommandResult ret = cmd.Apply(img);

            Atalasoft.Imaging.AtalaImage newImg = ret.Image;

            return newImg;
        }

        public static bool operator ==(PageRotation d1, PageRotation d2)
        {
            // Two rotations are equal when file, page and degree all match. A null operand throws,
            // and PageRotation.Equals turns that into false.
            return (d1.FileID == d2.FileID &&
                    d1.PageNum == d2.PageNum &&
                    d1.RotationDegree == d2.RotationDegree);
        }

        public static bool operator !=(PageRotation d1, PageRotation d2)
        {
            return !(d1 == d2);
        }

        public override bool Equals(object o)
        {
            try
            {
                return this == (PageRotation)o;
            }
            catch
            {
                return false;
            }
        }

        public override int GetHashCode()
        {
            return 0;
        }

    }
    }
