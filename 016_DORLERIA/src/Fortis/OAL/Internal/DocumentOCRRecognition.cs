/*
 * Stores and reads OCR results for one document, using a recognition row plus six per-page tables:
 * plain text, word blocks, barcodes, MICR, handwriting and zones. Each page row carries an OCR ID,
 * a file ID and a page number. EstablishObject must run before the Insert* methods, because it
 * sets the ocrID field and sizes the docOCRResults cache, which holds one slot per page at index
 * page minus one. Each Insert* method replaces one kind of result for one page inside a
 * TransactionScope and then updates that cache slot. SetDocOCRResult and UpdateWordBlocks look up
 * the OCR ID themselves and write straight to the tables, while GetDocOCRResult and
 * GetPageOCRResult query the tables on every call. The cache readers (GetPlainText, Get*Result,
 * GetTextBehind, GetDocumentText) never touch the database.
 */
using System;
using System.Data;
using System.Text;

using DORLERIA.OCR;
using System.Transactions;
using ObjectAccessLayer;


namespace DORLERIA.Fortis.OAL.Internal
{

    /// <summary>
    /// Manages access to document OCR recognition results stored in database.
    /// </summary>
    public class DocumentOCRRecognition : ObjectBase
    {


        #region class variables

        /// <summary>
        /// A typed DataSet for handling OCR recognition results records from database.
        /// </summary>
        protected DocumentOCRRecognitionDS typedDS;

        /// <summary>
        /// OCR recognition results for all document pages.
        /// </summary>
        /// <remarks><para>
        /// An empty value indicates that there is no associated records
        /// in database.
        /// </para></remarks>
        protected OCR.RecognitionResult[] docOCRResults;

        /// <summary>
        /// Identifier for the OCR recognition results in database.
        /// </summary>
        /// <remarks><para>
        /// An empty value indicates that there is no associated records
        /// in database.
        /// </para></remarks>
        protected System.Guid ocrID;


        #endregion


        #region constructor

        /// <summary>
        /// Creates an instance of DocumentOCRRecognition for the document identified in database.
        /// </summary>
        /// <param name="db">Database object for database access.</param>
        /// <param name="id">Identifier value for the document in database.</param>
        /// <remarks>
        /// <para>Document is assumed to exist in database.</para>
        /// </remarks>
        internal DocumentOCRRecognition(Database db, System.Guid id) :
            this(db, new DocumentOCRRecognitionDS())
        {
            // This runs after the protected constructor has stored a new, empty typed DataSet.
            // ObjectID is the document's ID, and it is the VersionID value that every lookup of
            // the recognition row searches for.
            ObjectID = id;
        }



        /// <summary>
        /// Constructs an instance of DocumentOCRRecognition with the given typed DataSet.
        /// </summary>
        /// <param name="db">Database object for database access.</param>
        /// <param name="docOCRDS">DocumentOCRRecognitionDS for the document IDs.</param>
        protected DocumentOCRRecognition(Database db, DocumentOCRRecognitionDS docOCRDS)
            : base(db, docOCRDS)
        {
            // Keeps a typed reference to the same DataSet instance given to the base. Tables and
            // columns such as FTBPageOCRZone can then be reached without casting, and both the
            // base and this class work on one set of rows.
            typedDS = docOCRDS;
        }

        #endregion


        #region public properties

        /// <summary>
        /// OCR recognition results for all document pages.
        /// </summary>
        /// <remarks><para>
        /// An empty value indicates that there is no associated records
        /// in database.
        /// </para></remarks>
        public DORLERIA.OCR.RecognitionResult[] DocOCRResults
        {
            // Returns the cache array itself, so a caller that changes its slots changes what
            // GetPlainText, GetDocumentText and the other cache readers return.
            get
            {
                return docOCRResults;
            }
            // Assigning swaps the whole cache and writes nothing to the database. The Insert*
            // methods later index it by page minus one, so a new array needs a slot for every page
            // they will be called with.
            set
            {
                docOCRResults = value;
            }
        }

        #endregion


        #region public methods - SetDocOCRResult

        /// <summary>
        /// Update the database with new (or updated) OCR recognition results for a document.
        /// </summary>
        public void SetDocOCRResult(DORLERIA.OCR.RecognitionResult[] DocOCRResults)
        {
            // Every delete and insert for every page shares this scope. If any step throws before
            // transaction.Complete, disposing the scope rolls all of them back together.
            using (TransactionScope transaction = new TransactionScope(scopeOption, options))
            {
                // This local ocrID hides the field of the same name, so the field set by
                // EstablishObject is neither read nor changed by this method.
                Guid ocrID = Guid.Empty;

                //Check if the ocrID already exists in database
                ocrID = this.GetID(typedDS.FTBDocumentOCRRecognition, typedDS.FTBDocumentOCRRecognition.ItemIDColumn, typedDS.FTBDocumentOCRRecognition.VersionIDColumn, FormatLiteral(this.ObjectID));
                // With no recognition row yet, a new ID is made and a row holding it is inserted.
                if (ocrID == Guid.Empty)
                {//Create a new OCR ID and insert it into database
                    // The two row values are the new OCR ID and the document ID. This is the same
                    // ItemID and VersionID pair that EstablishObject writes, so a later GetID by
                    // document ID finds this row.
                    ocrID = Guid.NewGuid();
                    // AcceptChanges before the add turns any rows already held in the table to
                    // Unchanged. Only the new recognition row is then in the Added state when the
                    // insert runs.
                    typedDS.FTBDocumentOCRRecognition.AcceptChanges();
                    typedDS.FTBDocumentOCRRecognition.AddFTBDocumentOCRRecognitionRow(ocrID, this.ObjectID);
                    InsertDataTableRecords(new System.Data.DataTable[] { typedDS.FTBDocumentOCRRecognition });
                    // Marks the new row Unchanged once it is written. The table keeps its rows
                    // across calls, so without this the row would still show as Added to the next
                    // insert from this table.
                    typedDS.FTBDocumentOCRRecognition.AcceptChanges();
                }

                //Remove entries of specific pages in database;   Insert new entries for each page.
                foreach (DORLERIA.OCR.RecognitionResult t in DocOCRResults)
                {
                    // Each kind is replaced only when its field is non-null: a null field leaves
                    // that page's stored rows of that kind untouched, while an empty array deletes
                    // them and adds none. Pages not present in DocOCRResults are never touched. A
                    // null DocOCRResults array throws at the foreach, and the scope then rolls
                    // back.
                    if (t.PlainText != null)
                    {
                        //Remove existing plain text for this page
                        string[] tableNames = { typedDS.FTBPageOCRPlainText.TableName };
                        // The delete matches on both OCR ID and page number, so other pages of the
                        // same document keep their rows. FormatLiteral turns each key value into
                        // the literal form the delete helper takes.
                        string[] columnNames = { typedDS.FTBPageOCRPlainText.OCRIDColumn.ColumnName, typedDS.FTBPageOCRPlainText.DocPageNumberColumn.ColumnName };
                        DeleteDataTableRecords(tableNames, columnNames, new string[] { FormatLiteral(ocrID), FormatLiteral(t.PageNumber) });
                        // Sets the rows still held locally to Unchanged before the new page row is
                        // added, so the following insert sees only this page's new row as Added.
                        typedDS.FTBPageOCRPlainText.AcceptChanges();

                        //insert new plain text
                        typedDS.FTBPageOCRPlainText.AddFTBPageOCRPlainTextRow(System.Guid.NewGuid(), ocrID, this.ObjectID,
                            t.PageNumber, t.PlainText, DateTime.Now);
                        // With the values in the order given (ItemID, OCRID, FileID, page, text,
                        // timestamp), the text is the fifth value. GetPageOCRResult reads it back
                        // at index 4.
                        this.InsertDataTableRecords(new System.Data.DataTable[] { typedDS.FTBPageOCRPlainText });
                    }

                    // Word blocks follow the same delete-then-insert pattern for this page. All
                    // new rows are first added to the local table and then written by one insert
                    // after the loop.
                    if (t.WordBlockResults != null)
                    {
                        //Remove existing WordBlockResults for this page
                        string[] tableNames = { typedDS.FTBPageOCRWordBlocks.TableName };
                        string[] columnNames = { typedDS.FTBPageOCRWordBlocks.OCRIDColumn.ColumnName, typedDS.FTBPageOCRWordBlocks.DocPageNumberColumn.ColumnName };
                        // Removes only the word-block rows of this OCR ID and page. For example,
                        // page 2 of a ten-page document loses its old word blocks while pages 1
                        // and 3 to 10 keep theirs.
                        DeleteDataTableRecords(tableNames, columnNames, new string[] { FormatLiteral(ocrID), FormatLiteral(t.PageNumber) });
                        typedDS.FTBPageOCRWordBlocks.AcceptChanges();

                        //insert new Word blocks
                        foreach (DORLERIA.OCR.WordBlockResult wordResult in t.WordBlockResults)
                        {
                            // Each word block becomes one row: ItemID, OCRID, FileID, page, Word,
                            // OriginalWord, Left, Top, Width, Height, timestamp, SequenceNumber.
                            // That layout puts Left at index 6, Top at 7 and SequenceNumber at 11,
                            // which is where GetPageOCRResult reads them.
                            typedDS.FTBPageOCRWordBlocks.AddFTBPageOCRWordBlocksRow(System.Guid.NewGuid(), ocrID, this.ObjectID,
                                t.PageNumber, wordResult.Word, wordResult.OriginalWord,
                                wordResult.Left, wordResult.Top, wordResult.Width, wordResult.Height, DateTime.Now,
                                wordResult.SequenceNumber);
                        }
                        this.InsertDataTableRecords(new System.Data.DataTable[] { typedDS.FTBPageOCRWordBlocks });
                    }

                    // Handwriting, MICR and barcode rows share one shape: ItemID, OCRID, FileID,
                    // page, text, then Left, Top, Width and Height at indexes 5 to 8, then a
                    // timestamp.
                    if (t.HandwritingResults != null)
                    {
                        //Remove existing HandwritingResults for this page
                        string[] tableNames = { typedDS.FTBPageOCRHandwriting.TableName };
                        string[] columnNames = { typedDS.FTBPageOCRHandwriting.OCRIDColumn.ColumnName, typedDS.FTBPageOCRHandwriting.DocPageNumberColumn.ColumnName };
                        // Deletes this page's handwriting under the current OCR ID, the same way
                        // as the plain text and word blocks above.
                        DeleteDataTableRecords(tableNames, columnNames, new string[] { FormatLiteral(ocrID), FormatLiteral(t.PageNumber) });
                        typedDS.FTBPageOCRHandwriting.AcceptChanges();

                        //insert new Handwritings
                        foreach (DORLERIA.OCR.HandwritingResult hwResult in t.HandwritingResults)
                        {
                            // One row per handwriting result. The text column takes TextResult,
                            // and the four box values follow in the order Left, Top, Width,
                            // Height.
                            typedDS.FTBPageOCRHandwriting.AddFTBPageOCRHandwritingRow(System.Guid.NewGuid(), ocrID, this.ObjectID,
                                t.PageNumber, hwResult.TextResult,
                                hwResult.Left, hwResult.Top, hwResult.Width, hwResult.Height, DateTime.Now);
                        }
                        this.InsertDataTableRecords(new System.Data.DataTable[] { typedDS.FTBPageOCRHandwriting });
                    }

                    if (t.MicrResults != null)
                    {
                        //Remove existing MrcResults for this page
                        string[] tableNames = { typedDS.FTBPageOCRMICR.TableName };
                        string[] columnNames = { typedDS.FTBPageOCRMICR.OCRIDColumn.ColumnName, typedDS.FTBPageOCRMICR.DocPageNumberColumn.ColumnName };
                        // MICR rows of this page are removed first, so that the insert below holds
                        // only the new set rather than adding to the old one.
                        DeleteDataTableRecords(tableNames, columnNames, new string[] { FormatLiteral(ocrID), FormatLiteral(t.PageNumber) });
                        typedDS.FTBPageOCRMICR.AcceptChanges();

                        //insert new MICRs
                        foreach (DORLERIA.OCR.MicrResult micrResult in t.MicrResults)
                        {
                            // Each MICR result is added to the local table with a fresh ItemID.
                            // The single insert after the loop writes them together.
                            typedDS.FTBPageOCRMICR.AddFTBPageOCRMICRRow(System.Guid.NewGuid(), ocrID, this.ObjectID,
                                t.PageNumber, micrResult.TextResult,
                                micrResult.Left, micrResult.Top, micrResult.Width, micrResult.Height, DateTime.Now);
                        }
                        this.InsertDataTableRecords(new System.Data.DataTable[] { typedDS.FTBPageOCRMICR });
                    }

                    if (t.BarCodeResults != null)
                    {
                        //Remove existing BarCodeResults for this page
                        string[] tableNames = { typedDS.FTBPageOCRBarCodes.TableName };
                        string[] columnNames = { typedDS.FTBPageOCRBarCodes.OCRIDColumn.ColumnName, typedDS.FTBPageOCRBarCodes.DocPageNumberColumn.ColumnName };
                        // Barcode rows are matched on the same two keys, OCR ID and page, as every
                        // other kind in this loop.
                        DeleteDataTableRecords(tableNames, columnNames, new string[] { FormatLiteral(ocrID), FormatLiteral(t.PageNumber) });
                        typedDS.FTBPageOCRBarCodes.AcceptChanges();

                        //insert new Barcodes
                        foreach (DORLERIA.OCR.BarCodeResult bcResult in t.BarCodeResults)
                        {
                            // Each barcode gets a new row. An empty BarCodeResults array leaves
                            // the page with no barcode rows after the delete above.
                            typedDS.FTBPageOCRBarCodes.AddFTBPageOCRBarCodesRow(System.Guid.NewGuid(), ocrID, this.ObjectID,
                                t.PageNumber, bcResult.TextResult,
                                bcResult.Left, bcResult.Top, bcResult.Width, bcResult.Height, DateTime.Now);
                        }
                        this.InsertDataTableRecords(new System.Data.DataTable[] { typedDS.FTBPageOCRBarCodes });
                    }
                }

                // This is reached only after every page and kind was written without an exception,
                // so the whole set commits or none of it does.
                transaction.Complete();
            }
        }
        #endregion


        #region public methods - GetDocOCRResult
        /// <summary>
        /// Retrieve OCR recognition results for a document from database.
        /// </summary>
        /// <returns>An array of OCR.RecognitionResult</returns>
        public DORLERIA.OCR.RecognitionResult[] GetDocOCRResult()
        {
            // The document is loaded only to learn its page count. The result array has one slot
            // per page, at index page minus one.
            Document MyDocument = DocumentFactory.GetFactory().GetDocument(this.DB, this.ObjectID);
            OCR.RecognitionResult[] docResult = new DORLERIA.OCR.RecognitionResult[MyDocument.PageCount];
            // Pages are 1-based: for a PageCount of 3 the loop asks for pages 1, 2 and 3 and fills
            // slots 0, 1 and 2. A page with no rows of any kind leaves its slot null. Every call
            // repeats the OCR ID lookup.
            for (int pg = 1; pg <= MyDocument.PageCount; pg++)
            {
                docResult[pg - 1] = GetPageOCRResult(pg);
            }
            return docResult;
        }

        /// <summary>
        /// Retrieve OCR recognition results for a single page of the document from database.
        /// </summary>
        /// <param name="PageNumber">Page to be retrieved.</param>
        /// <returns>An instance of OCR.RecognitionResult.</returns>
        public DORLERIA.OCR.RecognitionResult GetPageOCRResult(int PageNumber)
        {
            // Stays null until some table returns rows for the page. The first table that has rows
            // creates the result, and each later table adds its kind to it.
            OCR.RecognitionResult pageResult = null;
            //retrive ocrID
            Guid ocrID = this.GetID(typedDS.FTBDocumentOCRRecognition, typedDS.FTBDocumentOCRRecognition.ItemIDColumn, typedDS.FTBDocumentOCRRecognition.VersionIDColumn, FormatLiteral(this.ObjectID));
            // With no recognition row for the document there is nothing to read, so null is
            // returned before any page table is queried.
            if (ocrID == Guid.Empty)
            {
                return null;
            }

            //retrieve plain text
            object[] plainTextObjs = this.GetRow(typedDS.FTBPageOCRPlainText,
                null,
                new System.Data.DataColumn[] {
                    typedDS.FTBPageOCRPlainText.OCRIDColumn, typedDS.FTBPageOCRPlainText.DocPageNumberColumn },
                new string[] { FormatLiteral(ocrID), FormatLiteral(PageNumber) }
                );
            // Both a null return and an empty array mean the page has no plain text. Index 4 is
            // the text value, following ItemID, OCRID, FileID and page in the row layout
            // SetDocOCRResult writes.
            if (plainTextObjs != null)
            {
                if (plainTextObjs.Length > 0)
                {
                    pageResult = new DORLERIA.OCR.RecognitionResult();
                    // A database NULL in this column comes back as DBNull, whose ToString gives an
                    // empty string, so PlainText becomes "" rather than null.
                    pageResult.PlainText = plainTextObjs[4].ToString();
                }
            }

            //retrieve text behind records
            object[][] textObjs = this.GetRows(typedDS.FTBPageOCRWordBlocks,
                null,
                new System.Data.DataColumn[] { typedDS.FTBPageOCRWordBlocks.OCRIDColumn, typedDS.FTBPageOCRWordBlocks.DocPageNumberColumn },
                new string[] { FormatLiteral(ocrID), FormatLiteral(PageNumber) }, null
                );
            if (textObjs != null)
            {
                if (textObjs.Length > 0)
                {
                    // If no plain text was found, the word blocks create the result here. The same
                    // null check repeats in each section below, so the result exists only when
                    // some table had rows.
                    if (pageResult == null)
                    {
                        pageResult = new DORLERIA.OCR.RecognitionResult();
                    }
                    // textObjs is a jagged array, so GetLength(0) is its row count, one
                    // WordBlockResult per returned row.
                    pageResult.WordBlockResults = new DORLERIA.OCR.WordBlockResult[textObjs.GetLength(0)];
                    for (int i = 0; i < pageResult.WordBlockResults.Length; i++)
                    {
                        pageResult.WordBlockResults[i] = new DORLERIA.OCR.WordBlockResult();
                        // These indexes follow the word-block row layout: 4 word, 5 original word,
                        // 6 left, 7 top, 8 width, 9 height, 11 sequence number. Index 10 is the
                        // timestamp and is not read. The (Int32) unboxing throws if a value comes
                        // back as DBNull.
                        pageResult.WordBlockResults[i].Word = textObjs[i][4].ToString();
                        pageResult.WordBlockResults[i].OriginalWord = textObjs[i][5].ToString();
                        pageResult.WordBlockResults[i].Top = (Int32)textObjs[i][7];
                        pageResult.WordBlockResults[i].Left = (Int32)textObjs[i][6];
                        pageResult.WordBlockResults[i].Width = (Int32)textObjs[i][8];
                        pageResult.WordBlockResults[i].Height = (Int32)textObjs[i][9];
                        pageResult.WordBlockResults[i].SequenceNumber = (Int32)textObjs[i][11];
                    }
                }
            }

            //retrieve barcodes
            object[][] barcodeObjs = this.GetRows(typedDS.FTBPageOCRBarCodes,
                null,
                new System.Data.DataColumn[] { typedDS.FTBPageOCRBarCodes.OCRIDColumn, typedDS.FTBPageOCRBarCodes.DocPageNumberColumn },
                new string[] { FormatLiteral(ocrID), FormatLiteral(PageNumber) }, null
                );
            if (barcodeObjs != null)
            {
                if (barcodeObjs.Length > 0)
                {
                    if (pageResult == null)
                    {
                        pageResult = new DORLERIA.OCR.RecognitionResult();
                    }
                    // One BarCodeResult per returned row. Its five fields come from indexes 4 to 8
                    // of that row.
                    pageResult.BarCodeResults = new DORLERIA.OCR.BarCodeResult[barcodeObjs.GetLength(0)];
                    for (int i = 0; i < pageResult.BarCodeResults.Length; i++)
                    {
                        pageResult.BarCodeResults[i] = new DORLERIA.OCR.BarCodeResult();
                        pageResult.BarCodeResults[i].TextResult = barcodeObjs[i][4].ToString();
                        // Barcode rows hold text at 4, then left at 5 and top at 6. This is the
                        // word-block order, but the indexes differ.
                        pageResult.BarCodeResults[i].Left = (Int32)barcodeObjs[i][5];
                        pageResult.BarCodeResults[i].Top = (Int32)barcodeObjs[i][6];
                        pageResult.BarCodeResults[i].Width = (Int32)barcodeObjs[i][7];
                        pageResult.BarCodeResults[i].Height = (Int32)barcodeObjs[i][8];
                    }
                }
            }

            //retrieve handwriting
            object[][] handwritingObjs = this.GetRows(typedDS.FTBPageOCRHandwriting,
                null,
                new System.Data.DataColumn[] { typedDS.FTBPageOCRHandwriting.OCRIDColumn, typedDS.FTBPageOCRHandwriting.DocPageNumberColumn },
                new string[] { FormatLiteral(ocrID), FormatLiteral(PageNumber) }, null
                );
            if (handwritingObjs != null)
            {
                if (handwritingObjs.Length > 0)
                {
                    if (pageResult == null)
                    {
                        pageResult = new DORLERIA.OCR.RecognitionResult();
                    }
                    // Handwriting rows have the same shape as barcodes, so they are read from the
                    // same indexes, 4 through 8.
                    pageResult.HandwritingResults = new DORLERIA.OCR.HandwritingResult[handwritingObjs.GetLength(0)];
                    for (int i = 0; i < pageResult.HandwritingResults.Length; i++)
                    {
                        pageResult.HandwritingResults[i] = new DORLERIA.OCR.HandwritingResult();
                        // Text at 4, then left, top, width and height at 5 to 8, matching the
                        // order in which SetDocOCRResult adds them.
                        pageResult.HandwritingResults[i].TextResult = handwritingObjs[i][4].ToString();
                        pageResult.HandwritingResults[i].Left = (Int32)handwritingObjs[i][5];
                        pageResult.HandwritingResults[i].Top = (Int32)handwritingObjs[i][6];
                        pageResult.HandwritingResults[i].Width = (Int32)handwritingObjs[i][7];
                        pageResult.HandwritingResults[i].Height = (Int32)handwritingObjs[i][8];
                    }
                }
            }

            //retrieve MICRs
            object[][] micrObjs = this.GetRows(typedDS.FTBPageOCRMICR,
                null,
                new System.Data.DataColumn[] { typedDS.FTBPageOCRMICR.OCRIDColumn, typedDS.FTBPageOCRMICR.DocPageNumberColumn },
                new string[] { FormatLiteral(ocrID), FormatLiteral(PageNumber) }, null
                );
            if (micrObjs != null)
            {
                if (micrObjs.Length > 0)
                {
                    if (pageResult == null)
                    {
                        pageResult = new DORLERIA.OCR.RecognitionResult();
                    }
                    // MICR rows are read exactly as barcode and handwriting rows are: text at 4,
                    // box at 5 to 8.
                    pageResult.MicrResults = new DORLERIA.OCR.MicrResult[micrObjs.GetLength(0)];
                    for (int i = 0; i < pageResult.MicrResults.Length; i++)
                    {
                        pageResult.MicrResults[i] = new DORLERIA.OCR.MicrResult();
                        pageResult.MicrResults[i].TextResult = micrObjs[i][4].ToString();
                        pageResult.MicrResults[i].Left = (Int32)micrObjs[i][5];
                        pageResult.MicrResults[i].Top = (Int32)micrObjs[i][6];
                        pageResult.MicrResults[i].Width = (Int32)micrObjs[i][7];
                        pageResult.MicrResults[i].Height = (Int32)micrObjs[i][8];
                    }
                }
            }

            //retrieve ZoneTemplate
            object[][] zoneObjs = this.GetRows(typedDS.FTBPageOCRZone,
                null,
                new System.Data.DataColumn[] { typedDS.FTBPageOCRZone.OCRIDColumn, typedDS.FTBPageOCRZone.DocPageNumberColumn },
                new string[] { FormatLiteral(ocrID), FormatLiteral(PageNumber) }, null
                );
            if (zoneObjs != null)
            {
                if (zoneObjs.Length > 0)
                {
                    if (pageResult == null)
                    {
                        pageResult = new DORLERIA.OCR.RecognitionResult();
                    }
                    // Zone rows are filled from indexes 4 to 9 and not from the shared 4 to 8
                    // layout of the other kinds. This order follows the zone table's column
                    // layout, since InsertZones fills the row by named fields.
                    pageResult.ZoneResults = new DORLERIA.OCR.ZoneResult[zoneObjs.GetLength(0)];
                    for (int i = 0; i < pageResult.ZoneResults.Length; i++)
                    {
                        pageResult.ZoneResults[i] = new DORLERIA.OCR.ZoneResult();
                        // A zone saved by InsertZones with null or empty text was stored as a
                        // single space, so it reads back here as " ".
                        pageResult.ZoneResults[i].Text = zoneObjs[i][9].ToString();
                        pageResult.ZoneResults[i].SequenceNumber = (Int32)zoneObjs[i][8];
                        pageResult.ZoneResults[i].Top = (Int32)zoneObjs[i][4];
                        pageResult.ZoneResults[i].Left = (Int32)zoneObjs[i][5];
                        pageResult.ZoneResults[i].Width = (Int32)zoneObjs[i][6];
                        pageResult.ZoneResults[i].Height = (Int32)zoneObjs[i][7];
                    }
                }
            }

            // PageNumber is set only on a non-null result, so a caller gets either null or a
            // result tagged with the page it asked for.
            if (pageResult != null)
            {
                pageResult.PageNumber = PageNumber;
            }
            return pageResult;
        }

        /// <summary>
        /// Retrieve OCR recognition results for a document, based on the processing options, from database.
        /// </summary>
        /// <returns>An array of OCR.RecognitionResult</returns>
        public  DORLERIA.OCR.RecognitionResult[] GetDocOCRResult(DORLERIA.OCR.RecognitionOptions options)
        {
            // Runs the same page loop as the parameterless overload, passing the same options to
            // every page. Slots stay null for pages with nothing stored in the selected kinds.
            Document MyDocument = DocumentFactory.GetFactory().GetDocument(this.DB, this.ObjectID);
            OCR.RecognitionResult[] docResult = new DORLERIA.OCR.RecognitionResult[MyDocument.PageCount];
            for (int pg = 1; pg <= MyDocument.PageCount; pg++)
            {
                // Page pg fills slot pg minus 1. For example, page 1 goes to slot 0.
                docResult[pg - 1] = GetPageOCRResult(pg, options);
            }
            return docResult;
        }

        /// <summary>
        /// Retrieve OCR recognition results for a single page of the document, based on the processing options, from database.
        /// </summary>
        /// <param name="PageNumber">Page to be retrieved.</param>
        /// <returns>An instance of OCR.RecognitionResult.</returns>
        public DORLERIA.OCR.RecognitionResult GetPageOCRResult(int PageNumber, DORLERIA.OCR.RecognitionOptions options)
        {
            OCR.RecognitionResult pageResult = null;
            //retrive ocrID
            Guid ocrID = this.GetID(typedDS.FTBDocumentOCRRecognition, typedDS.FTBDocumentOCRRecognition.ItemIDColumn, typedDS.FTBDocumentOCRRecognition.VersionIDColumn, FormatLiteral(this.ObjectID));
            // The OCR ID check comes before any option flag is read. With no recognition row the
            // method returns null whatever the options hold, even when options is null.
            if (ocrID == Guid.Empty)
            {
                return null;
            }

            //retrieve plain text
            if (options.ProcessPlainText)
            {
                // When ProcessPlainText is false this query is skipped, and PlainText stays unset
                // even if rows exist. Each section below is gated the same way by its own flag.
                object[] plainTextObjs = this.GetRow(typedDS.FTBPageOCRPlainText,
                    null,
                    new System.Data.DataColumn[] {
                    typedDS.FTBPageOCRPlainText.OCRIDColumn, typedDS.FTBPageOCRPlainText.DocPageNumberColumn },
                    new string[] { FormatLiteral(ocrID), FormatLiteral(PageNumber) }
                    );
                if (plainTextObjs != null)
                {
                    if (plainTextObjs.Length > 0)
                    {
                        // Plain text is the first section, so it always creates a fresh result
                        // when it finds a row.
                        pageResult = new DORLERIA.OCR.RecognitionResult();
                        pageResult.PlainText = plainTextObjs[4].ToString();
                    }
                }
            }

            //retrieve text behind records
            if (options.ProcessTextBehind)
            {
                // ProcessTextBehind gates the word-block table. When plain text was skipped or
                // absent, the result may hold word blocks alone.
                object[][] textObjs = this.GetRows(typedDS.FTBPageOCRWordBlocks,
                    null,
                    new System.Data.DataColumn[] { typedDS.FTBPageOCRWordBlocks.OCRIDColumn, typedDS.FTBPageOCRWordBlocks.DocPageNumberColumn },
                    new string[] { FormatLiteral(ocrID), FormatLiteral(PageNumber) }, null
                    );
                if (textObjs != null)
                {
                    if (textObjs.Length > 0)
                    {
                        if (pageResult == null)
                        {
                            pageResult = new DORLERIA.OCR.RecognitionResult();
                        }
                        // The array is sized by the row count, and the row layout indexes are the
                        // same as in the single-argument overload.
                        pageResult.WordBlockResults = new DORLERIA.OCR.WordBlockResult[textObjs.GetLength(0)];
                        for (int i = 0; i < pageResult.WordBlockResults.Length; i++)
                        {
                            pageResult.WordBlockResults[i] = new DORLERIA.OCR.WordBlockResult();
                            pageResult.WordBlockResults[i].Word = textObjs[i][4].ToString();
                            pageResult.WordBlockResults[i].OriginalWord = textObjs[i][5].ToString();
                            pageResult.WordBlockResults[i].Top = (Int32)textObjs[i][7];
                            pageResult.WordBlockResults[i].Left = (Int32)textObjs[i][6];
                            pageResult.WordBlockResults[i].Width = (Int32)textObjs[i][8];
                            pageResult.WordBlockResults[i].Height = (Int32)textObjs[i][9];
                            pageResult.WordBlockResults[i].SequenceNumber = (Int32)textObjs[i][11];
                        }
                    }
                }
            }

            //retrieve barcodes
            if (options.ProcessBarCode)
            {
                // Only ProcessBarCode decides whether barcode rows are read, regardless of the
                // flags already checked.
                object[][] barcodeObjs = this.GetRows(typedDS.FTBPageOCRBarCodes,
                    null,
                    new System.Data.DataColumn[] { typedDS.FTBPageOCRBarCodes.OCRIDColumn, typedDS.FTBPageOCRBarCodes.DocPageNumberColumn },
                    new string[] { FormatLiteral(ocrID), FormatLiteral(PageNumber) }, null
                    );
                if (barcodeObjs != null)
                {
                    if (barcodeObjs.Length > 0)
                    {
                        if (pageResult == null)
                        {
                            pageResult = new DORLERIA.OCR.RecognitionResult();
                        }
                        // Same barcode row layout as the other overload: text at 4, box at 5 to 8.
                        pageResult.BarCodeResults = new DORLERIA.OCR.BarCodeResult[barcodeObjs.GetLength(0)];
                        for (int i = 0; i < pageResult.BarCodeResults.Length; i++)
                        {
                            pageResult.BarCodeResults[i] = new DORLERIA.OCR.BarCodeResult();
                            pageResult.BarCodeResults[i].TextResult = barcodeObjs[i][4].ToString();
                            pageResult.BarCodeResults[i].Left = (Int32)barcodeObjs[i][5];
                            pageResult.BarCodeResults[i].Top = (Int32)barcodeObjs[i][6];
                            pageResult.BarCodeResults[i].Width = (Int32)barcodeObjs[i][7];
                            pageResult.BarCodeResults[i].Height = (Int32)barcodeObjs[i][8];
                        }
                    }
                }
            }

            //retrieve handwriting
            if (options.ProcessHandwriting)
            {
                // ProcessHandwriting gates the handwriting table. When it is false,
                // HandwritingResults stays unset on the result.
                object[][] handwritingObjs = this.GetRows(typedDS.FTBPageOCRHandwriting,
                    null,
                    new System.Data.DataColumn[] { typedDS.FTBPageOCRHandwriting.OCRIDColumn, typedDS.FTBPageOCRHandwriting.DocPageNumberColumn },
                    new string[] { FormatLiteral(ocrID), FormatLiteral(PageNumber) }, null
                    );
                if (handwritingObjs != null)
                {
                    if (handwritingObjs.Length > 0)
                    {
                        if (pageResult == null)
                        {
                            pageResult = new DORLERIA.OCR.RecognitionResult();
                        }
                        pageResult.HandwritingResults = new DORLERIA.OCR.HandwritingResult[handwritingObjs.GetLength(0)];
                        for (int i = 0; i < pageResult.HandwritingResults.Length; i++)
                        {
                            pageResult.HandwritingResults[i] = new DORLERIA.OCR.HandwritingResult();
                            pageResult.HandwritingResults[i].TextResult = handwritingObjs[i][4].ToString();
                            pageResult.HandwritingResults[i].Left = (Int32)handwritingObjs[i][5];
                            pageResult.HandwritingResults[i].Top = (Int32)handwritingObjs[i][6];
                            pageResult.HandwritingResults[i].Width = (Int32)handwritingObjs[i][7];
                            pageResult.HandwritingResults[i].Height = (Int32)handwritingObjs[i][8];
                        }
                    }
                }
            }

            //retrieve MICRs
            if (options.ProcessMicr)
            {
                // ProcessMicr gates the MICR table. The row indexes read below are the same as for
                // barcodes and handwriting.
                object[][] micrObjs = this.GetRows(typedDS.FTBPageOCRMICR,
                    null,
                    new System.Data.DataColumn[] { typedDS.FTBPageOCRMICR.OCRIDColumn, typedDS.FTBPageOCRMICR.DocPageNumberColumn },
                    new string[] { FormatLiteral(ocrID), FormatLiteral(PageNumber) }, null
                    );
                if (micrObjs != null)
                {
                    if (micrObjs.Length > 0)
                    {
                        if (pageResult == null)
                        {
                            pageResult = new DORLERIA.OCR.RecognitionResult();
                        }
                        pageResult.MicrResults = new DORLERIA.OCR.MicrResult[micrObjs.GetLength(0)];
                        for (int i = 0; i < pageResult.MicrResults.Length; i++)
                        {
                            pageResult.MicrResults[i] = new DORLERIA.OCR.MicrResult();
                            pageResult.MicrResults[i].TextResult = micrObjs[i][4].ToString();
                            pageResult.MicrResults[i].Left = (Int32)micrObjs[i][5];
                            pageResult.MicrResults[i].Top = (Int32)micrObjs[i][6];
                            pageResult.MicrResults[i].Width = (Int32)micrObjs[i][7];
                            pageResult.MicrResults[i].Height = (Int32)micrObjs[i][8];
                        }
                    }
                }
            }

            //retrieve ZoneTemplate
            if (options.ProcessZoneTemplate)
            {
                // ProcessZoneTemplate gates the zone table. Zones use their own index order, 4 to
                // 9.
                object[][] zoneObjs = this.GetRows(typedDS.FTBPageOCRZone,
                    null,
                    new System.Data.DataColumn[] { typedDS.FTBPageOCRZone.OCRIDColumn, typedDS.FTBPageOCRZone.DocPageNumberColumn },
                    new string[] { FormatLiteral(ocrID), FormatLiteral(PageNumber) }, null
                    );
                if (zoneObjs != null)
                {
                    if (zoneObjs.Length > 0)
                    {
                        if (pageResult == null)
                        {
                            pageResult = new DORLERIA.OCR.RecognitionResult();
                        }
                        pageResult.ZoneResults = new DORLERIA.OCR.ZoneResult[zoneObjs.GetLength(0)];
                        for (int i = 0; i < pageResult.ZoneResults.Length; i++)
                        {
                            pageResult.ZoneResults[i] = new DORLERIA.OCR.ZoneResult();
                            pageResult.ZoneResults[i].Text = zoneObjs[i][9].ToString();
                            pageResult.ZoneResults[i].SequenceNumber = (Int32)zoneObjs[i][8];
                            pageResult.ZoneResults[i].Top = (Int32)zoneObjs[i][4];
                            pageResult.ZoneResults[i].Left = (Int32)zoneObjs[i][5];
                            pageResult.ZoneResults[i].Width = (Int32)zoneObjs[i][6];
                            pageResult.ZoneResults[i].Height = (Int32)zoneObjs[i][7];
                        }
                    }
                }
            }

            // As in the other overload, a page with no selected rows gives null, and only a real
            // result gets its PageNumber.
            if (pageResult != null)
            {
                pageResult.PageNumber = PageNumber;
            }
            return pageResult;
        }

        #endregion

        #region internal methods

        // verify object exists in database, if not create DataSet
        internal void EstablishObject()
        {
            object[][] values = null;
            object[] getPrimary = null;
            string data = "";
            OCR.RecognitionResult docResult;
            // Only k is initialised here. It counts filled cache slots and rises together with i,
            // so page i lands in slot i minus 1.
            int i, j, k = 0;

            try
            {
                // The cache is re-created at the page count and ocrID is cleared before the
                // lookup, so calling this again starts from an empty cache rather than adding to
                // the old one.
                Document MyDocument = DocumentFactory.GetFactory().GetDocument(this.DB, this.ObjectID);
                this.docOCRResults = new OCR.RecognitionResult[MyDocument.PageCount];
                this.ocrID = Guid.Empty;
                // Selects only ItemID from the recognition row whose VersionID is the document ID.
                // A null return means the document has no recognition row yet and takes the else
                // branch.
                getPrimary = this.GetRow(typedDS.FTBDocumentOCRRecognition, new System.Data.DataColumn[] { typedDS.FTBDocumentOCRRecognition.ItemIDColumn }, typedDS.FTBDocumentOCRRecognition.VersionIDColumn, FormatLiteral(this.ObjectID));
                if (getPrimary != null)
                {
                    // Column 0 is ItemID, the only column selected. It becomes the OCR ID used by
                    // every Insert* method and by DeleteDocumentOCRRecognition.
                    this.ocrID = (Guid)getPrimary[0];
                    // Every page from 1 to PageCount gets a new result even when no table has rows
                    // for it, so after this loop no slot is null.
                    for (i = 1; i <= MyDocument.PageCount; i++)
                    {
                        docResult = new OCR.RecognitionResult();
                        docResult.PageNumber = i;
                        // Plain text is matched on FileID and page number, not on OCR ID. Only the
                        // text of the first returned row is kept.
                        values = this.GetRows(typedDS.FTBPageOCRPlainText, new System.Data.DataColumn[] { typedDS.FTBPageOCRPlainText.PlainTextColumn }, new System.Data.DataColumn[] { typedDS.FTBPageOCRPlainText.FileIDColumn, typedDS.FTBPageOCRPlainText.DocPageNumberColumn }, new string[] { FormatLiteral(this.ObjectID), FormatLiteral(i) }, FormatLiteral("DocPageNumber"));
                        if (values.Length > 0)
                        {
                            data = (string)values[0][0];
                            docResult.PlainText = data;
                        }
                        // Word blocks, barcodes, MICR and handwriting are filtered by page number
                        // and OCR ID.
                        values = this.GetRows(typedDS.FTBPageOCRWordBlocks, new System.Data.DataColumn[] { typedDS.FTBPageOCRWordBlocks.TextColumn, typedDS.FTBPageOCRWordBlocks.OriginalTextColumn, typedDS.FTBPageOCRWordBlocks.XPosColumn, typedDS.FTBPageOCRWordBlocks.YPosColumn, typedDS.FTBPageOCRWordBlocks.WidthColumn, typedDS.FTBPageOCRWordBlocks.HeightColumn }, new System.Data.DataColumn[] { typedDS.FTBPageOCRWordBlocks.DocPageNumberColumn, typedDS.FTBPageOCRWordBlocks.OCRIDColumn }, new string[] { FormatLiteral(i), FormatLiteral(this.ocrID) }, null);
                        // Six named columns are selected, so indexes 0 to 5 are text, original
                        // text, x, y, width and height. SequenceNumber is not selected and keeps
                        // whatever a new WordBlockResult holds.
                        if (values.Length > 0)
                        {
                            docResult.WordBlockResults = new OCR.WordBlockResult[values.Length];
                            for (j = 0; j < values.Length; j++)
                            {
                                OCR.WordBlockResult blockResult = new OCR.WordBlockResult();
                                blockResult.Word = (string)values[j][0];
                                blockResult.OriginalWord = (string)values[j][1];
                                // XPos is read into Left and YPos into Top, the same pairing the
                                // Insert* methods use when they write.
                                blockResult.Left = (int)values[j][2];
                                blockResult.Top = (int)values[j][3];
                                blockResult.Width = (int)values[j][4];
                                blockResult.Height = (int)values[j][5];
                                docResult.WordBlockResults[j] = blockResult;
                            }
                        }
                        // Barcodes select five columns, so index 0 is the text and 1 to 4 are x,
                        // y, width and height.
                        values = this.GetRows(typedDS.FTBPageOCRBarCodes, new System.Data.DataColumn[] { typedDS.FTBPageOCRBarCodes.TextColumn, typedDS.FTBPageOCRBarCodes.XPosColumn, typedDS.FTBPageOCRBarCodes.YPosColumn, typedDS.FTBPageOCRBarCodes.WidthColumn, typedDS.FTBPageOCRBarCodes.HeightColumn }, new System.Data.DataColumn[] { typedDS.FTBPageOCRBarCodes.DocPageNumberColumn, typedDS.FTBPageOCRBarCodes.OCRIDColumn }, new string[] { FormatLiteral(i), FormatLiteral(this.ocrID) }, null);
                        if (values.Length > 0)
                        {
                            docResult.BarCodeResults = new OCR.BarCodeResult[values.Length];
                            for (j = 0; j < values.Length; j++)
                            {
                                OCR.BarCodeResult barcodeResult = new OCR.BarCodeResult();
                                barcodeResult.TextResult = (string)values[j][0];
                                barcodeResult.Left = (int)values[j][1];
                                barcodeResult.Top = (int)values[j][2];
                                barcodeResult.Width = (int)values[j][3];
                                barcodeResult.Height = (int)values[j][4];
                                docResult.BarCodeResults[j] = barcodeResult;
                            }
                        }
                        // MICR rows use the same five-column selection and mapping as barcodes.
                        values = this.GetRows(typedDS.FTBPageOCRMICR, new System.Data.DataColumn[] { typedDS.FTBPageOCRMICR.TextColumn, typedDS.FTBPageOCRMICR.XPosColumn, typedDS.FTBPageOCRMICR.YPosColumn, typedDS.FTBPageOCRMICR.WidthColumn, typedDS.FTBPageOCRMICR.HeightColumn }, new System.Data.DataColumn[] { typedDS.FTBPageOCRMICR.DocPageNumberColumn, typedDS.FTBPageOCRMICR.OCRIDColumn }, new string[] { FormatLiteral(i), FormatLiteral(this.ocrID) }, null);
                        if (values.Length > 0)
                        {
                            docResult.MicrResults = new OCR.MicrResult[values.Length];
                            for (j = 0; j < values.Length; j++)
                            {
                                OCR.MicrResult micrResult = new OCR.MicrResult();
                                micrResult.TextResult = (string)values[j][0];
                                micrResult.Left = (int)values[j][1];
                                micrResult.Top = (int)values[j][2];
                                micrResult.Width = (int)values[j][3];
                                micrResult.Height = (int)values[j][4];
                                docResult.MicrResults[j] = micrResult;
                            }
                        }
                        // Handwriting selects only text, x and y. Width and Height of the cached
                        // results are left as a new HandwritingResult sets them, even though
                        // InsertHandwriting stores both.
                        values = this.GetRows(typedDS.FTBPageOCRHandwriting, new System.Data.DataColumn[] { typedDS.FTBPageOCRHandwriting.TextColumn, typedDS.FTBPageOCRHandwriting.XPosColumn, typedDS.FTBPageOCRHandwriting.YPosColumn }, new System.Data.DataColumn[] { typedDS.FTBPageOCRHandwriting.DocPageNumberColumn, typedDS.FTBPageOCRHandwriting.OCRIDColumn }, new string[] { FormatLiteral(i), FormatLiteral(this.ocrID) }, null);
                        if (values.Length > 0)
                        {
                            docResult.HandwritingResults = new OCR.HandwritingResult[values.Length];
                            for (j = 0; j < values.Length; j++)
                            {
                                OCR.HandwritingResult hwResult = new OCR.HandwritingResult();
                                hwResult.TextResult = (string)values[j][0];
                                hwResult.Left = (int)values[j][1];
                                hwResult.Top = (int)values[j][2];
                                docResult.HandwritingResults[j] = hwResult;
                            }
                        }

                        // Looks the OCR ID up again by document ID, once per page. The zone query
                        // filters on this value rather than on the ocrID field.
                        Guid tmp = this.GetID(this.typedDS.FTBDocumentOCRRecognition, this.typedDS.FTBDocumentOCRRecognition.ItemIDColumn, this.typedDS.FTBDocumentOCRRecognition.VersionIDColumn, FormatLiteral(this.ObjectID));
                        
                        // Six zone columns are selected here in the order x, y, width, height,
                        // sequence, text, and the loop below reads them by that order.
                        values = this.GetRows(typedDS.FTBPageOCRZone, new System.Data.DataColumn[] {
                        typedDS.FTBPageOCRZone.XPosColumn, typedDS.FTBPageOCRZone.YPosColumn, typedDS.FTBPageOCRZone.WidthColumn, typedDS.FTBPageOCRZone.HeightColumn, typedDS.FTBPageOCRZone.SequenceNumberColumn, typedDS.FTBPageOCRZone.TextColumn },
                        new System.Data.DataColumn[] { typedDS.FTBPageOCRZone.DocPageNumberColumn,  typedDS.FTBPageOCRZone.OCRIDColumn},
                        new string[] { FormatLiteral(i), FormatLiteral(tmp) }, null
                        );
                        if (values.Length > 0)
                        {
                            docResult.ZoneResults = new OCR.ZoneResult[values.Length];
                            for (j = 0; j < values.Length; j++)
                            {
                                OCR.ZoneResult zoneResult = new OCR.ZoneResult();
                                zoneResult.Left = (int)values[j][0];
                                zoneResult.Top = (int)values[j][1];
                                zoneResult.Width = (int)values[j][2];
                                zoneResult.Height = (int)values[j][3];
                                zoneResult.SequenceNumber = (int)values[j][4];
                                zoneResult.Text = (string)values[j][5];
                               
                                docResult.ZoneResults[j] = zoneResult;
                            }
                        }

                        // k equals i minus 1 at this point, so the result for page 1 goes into
                        // slot 0.
                        this.docOCRResults[k] = docResult;
                        k++;
                    }
                }
                else
                {
                    // No recognition row exists, so a new one is created with a fresh ItemID and
                    // the document ID as VersionID, written at once, and its ItemID becomes ocrID.
                    // The cache keeps its all-null slots, which the Insert* methods fill one page
                    // at a time.
                    DocumentOCRRecognitionDS.FTBDocumentOCRRecognitionRow rec = (DocumentOCRRecognitionDS.FTBDocumentOCRRecognitionRow)typedDS.FTBDocumentOCRRecognition.NewRow();
                    rec.ItemID = System.Guid.NewGuid();
                    rec.VersionID = this.ObjectID;
                    typedDS.FTBDocumentOCRRecognition.AddFTBDocumentOCRRecognitionRow(rec);
                    InsertDataTableRecords(new System.Data.DataTable[] { typedDS.FTBDocumentOCRRecognition });
                    // Marks the written row Unchanged so that a later insert from this table does
                    // not see it still marked Added.
                    typedDS.FTBDocumentOCRRecognition.AcceptChanges();
                    this.ocrID = rec.ItemID;
                }
            }
            catch (System.Exception e)
            {
                // Any failure here, from the factory, the database helpers or a cast, is rethrown
                // as OALException with the original kept as the inner exception.
                throw new OALException("DocOCRRecognition", e);
            }
        }

        /// <summary>
        /// Insert the plain text to database.
        /// </summary>
        /// <param name="pageNum">Page number.</param>
        /// <param name="s">Plain text.</param>
        public virtual void InsertPlainText(int pageNum, string s)
        {
            // Needs EstablishObject first, so that ocrID is set and docOCRResults is sized. A null
            // cache throws at the slot update below, after the write but before Complete, so the
            // scope rolls the write back.
            using (TransactionScope transaction = new TransactionScope(scopeOption, options))
            {
                // Old plain text of this page under the current ocrID is deleted before the new
                // row is added, so the page ends with one plain text row from this path.
                deletePageEntries(typedDS.FTBPageOCRPlainText, pageNum);
                DocumentOCRRecognitionDS.FTBPageOCRPlainTextRow newRec =
                    (DocumentOCRRecognitionDS.FTBPageOCRPlainTextRow)typedDS.FTBPageOCRPlainText.NewRow();
                newRec.ItemID = System.Guid.NewGuid();
                newRec.OCRID = this.ocrID;
                newRec.FileID = this.ObjectID;
                newRec.DocPageNumber = pageNum;
                newRec.PlainText = s;
                newRec.LastModified = System.DateTime.UtcNow;
                typedDS.FTBPageOCRPlainText.AddFTBPageOCRPlainTextRow(newRec);
                // Only the newly added row is in the Added state when this insert runs, because
                // the table was accepted after the previous write.
                InsertDataTableRecords(new System.Data.DataTable[] { typedDS.FTBPageOCRPlainText });
                //NOTE: AcceptChanges() is crucial!!
                typedDS.FTBPageOCRPlainText.AcceptChanges();
                // pageNum is 1-based: page 1 updates slot 0. Page 0 or a page past the array
                // throws IndexOutOfRangeException here, and because Complete is never reached, the
                // rows just written roll back.
                int pgInd = pageNum - 1;
                if (docOCRResults[pgInd] == null)
                {
                    OCR.RecognitionResult docResult = new OCR.RecognitionResult();
                    docOCRResults[pgInd] = docResult;
                }
                // Only PlainText of the cached slot changes. Other kinds already cached for the
                // page stay as they were.
                docOCRResults[pgInd].PlainText = s;
                transaction.Complete();
            }
        }

        /// <summary>
        /// Insert the word blocks to database.
        /// </summary>
        /// <param name="pageNum">Page number.</param>
        /// <param name="wbrl">Collection of word block results.</param>
        public virtual void InsertWordBlocks(int pageNum, DORLERIA.OCR.WordBlockResult[] wbrl)
        {
            using (TransactionScope transaction = new TransactionScope(scopeOption, options))
            {
                deletePageEntries(typedDS.FTBPageOCRWordBlocks, pageNum);
                // An empty array still deletes the page's old word blocks and adds none. A null
                // array throws at the foreach after the delete, which leaves the scope
                // uncompleted.
                foreach (OCR.WordBlockResult wbr in wbrl)
                {
                    DocumentOCRRecognitionDS.FTBPageOCRWordBlocksRow newRec =
                        (DocumentOCRRecognitionDS.FTBPageOCRWordBlocksRow)typedDS.FTBPageOCRWordBlocks.NewRow();
                    newRec.ItemID = System.Guid.NewGuid();
                    newRec.OCRID = this.ocrID;
                    newRec.FileID = this.ObjectID;
                    newRec.DocPageNumber = pageNum;
                    newRec.Text = wbr.Word;
                    newRec.OriginalText = wbr.OriginalWord;
                    newRec.XPos = wbr.Left;
                    newRec.YPos = wbr.Top;
                    newRec.Width = wbr.Width;
                    newRec.Height = wbr.Height;
                    newRec.LastModified = System.DateTime.UtcNow;
                    typedDS.FTBPageOCRWordBlocks.AddFTBPageOCRWordBlocksRow(newRec);
                }
                // One insert writes every word-block row added in the loop above.
                this.InsertDataTableRecords(new System.Data.DataTable[] { typedDS.FTBPageOCRWordBlocks });
                //NOTE: AcceptChanges() is crucial!!
                typedDS.FTBPageOCRWordBlocks.AcceptChanges();

                int pgInd = pageNum - 1;
                if (docOCRResults[pgInd] == null)
                {
                    OCR.RecognitionResult docResult = new OCR.RecognitionResult();
                    docOCRResults[pgInd] = docResult;
                }
                // The cache keeps a reference to the caller's array, so later changes to that
                // array show in GetTextBehind without touching the database.
                docOCRResults[pgInd].WordBlockResults = wbrl;
                transaction.Complete();
            }
        }

        /// <summary>
        /// Insert the barcodes to database.
        /// </summary>
        /// <param name="pageNum">Page number.</param>
        /// <param name="bcrl">Collection of barcode results.</param>
        public virtual void InsertBarcodes(int pageNum, DORLERIA.OCR.BarCodeResult[] bcrl)
        {
            using (TransactionScope transaction = new TransactionScope(scopeOption, options))
            {
                deletePageEntries(typedDS.FTBPageOCRBarCodes, pageNum);
                // As with word blocks, an empty array clears the page's barcodes and a null array
                // throws after the delete.
                foreach (OCR.BarCodeResult bcr in bcrl)
                {
                    DocumentOCRRecognitionDS.FTBPageOCRBarCodesRow newRec =
                        (DocumentOCRRecognitionDS.FTBPageOCRBarCodesRow)typedDS.FTBPageOCRBarCodes.NewRow();
                    newRec.ItemID = System.Guid.NewGuid();
                    newRec.OCRID = this.ocrID;
                    newRec.FileID = this.ObjectID;
                    newRec.DocPageNumber = pageNum;
                    newRec.Text = bcr.TextResult;
                    newRec.XPos = bcr.Left;
                    newRec.YPos = bcr.Top;
                    newRec.Width = bcr.Width;
                    newRec.Height = bcr.Height;
                    newRec.LastModified = System.DateTime.UtcNow;
                    typedDS.FTBPageOCRBarCodes.AddFTBPageOCRBarCodesRow(newRec);
                }
                // All new barcode rows for the page go to the database in this one insert.
                InsertDataTableRecords(new System.Data.DataTable[] { typedDS.FTBPageOCRBarCodes });
                //NOTE: AcceptChanges() is crucial!!
                typedDS.FTBPageOCRBarCodes.AcceptChanges();

                int pgInd = pageNum - 1;
                if (docOCRResults[pgInd] == null)
                {
                    OCR.RecognitionResult docResult = new OCR.RecognitionResult();
                    docOCRResults[pgInd] = docResult;
                }
                // The slot now refers to the caller's barcode array. GetBarcodeResult returns that
                // same array.
                docOCRResults[pgInd].BarCodeResults = bcrl;
                transaction.Complete();
            }
        }

        /// <summary>
        /// Insert the MICRs to database.
        /// </summary>
        /// <param name="pageNum">Page number.</param>
        /// <param name="mrl">Collection of MICR results.</param>
        public virtual void InsertMICR(int pageNum, DORLERIA.OCR.MicrResult[] mrl)
        {
            using (TransactionScope transaction = new TransactionScope(scopeOption, options))
            {
                // Deletes only this page's MICR rows for the current ocrID. Other pages keep
                // theirs.
                deletePageEntries(typedDS.FTBPageOCRMICR, pageNum);
                foreach (OCR.MicrResult mr in mrl)
                {
                    DocumentOCRRecognitionDS.FTBPageOCRMICRRow newRec =
                        (DocumentOCRRecognitionDS.FTBPageOCRMICRRow)typedDS.FTBPageOCRMICR.NewRow();
                    newRec.ItemID = System.Guid.NewGuid();
                    newRec.OCRID = this.ocrID;
                    newRec.FileID = this.ObjectID;
                    newRec.DocPageNumber = pageNum;
                    newRec.Text = mr.TextResult;
                    newRec.XPos = mr.Left;
                    newRec.YPos = mr.Top;
                    newRec.Width = mr.Width;
                    newRec.Height = mr.Height;
                    newRec.LastModified = System.DateTime.UtcNow;
                    typedDS.FTBPageOCRMICR.AddFTBPageOCRMICRRow(newRec);
                }
                // Writes the MICR rows added in the loop in a single insert.
                InsertDataTableRecords(new System.Data.DataTable[] { typedDS.FTBPageOCRMICR });
                //NOTE: AcceptChanges() is crucial!!
                typedDS.FTBPageOCRMICR.AcceptChanges();

                int pgInd = pageNum - 1;
                if (docOCRResults[pgInd] == null)
                {
                    OCR.RecognitionResult docResult = new OCR.RecognitionResult();
                    docOCRResults[pgInd] = docResult;
                }
                // Replaces any MICR results already cached for this page with the caller's array.
                docOCRResults[pgInd].MicrResults = mrl;
                transaction.Complete();
            }
        }

        /// <summary>
        /// Insert the Zones to database.
        /// </summary>
        /// <param name="pageNum">Page number.</param>
        /// <param name="zrl">Collection of Zone results.</param>
        public virtual void InsertZones(int pageNum, DORLERIA.OCR.ZoneResult[] zrl)
        {
            using (TransactionScope transaction = new TransactionScope(scopeOption, options))
            {
                // Zone rows of this page are cleared before the new set is added, as with every
                // other Insert* method.
                deletePageEntries(typedDS.FTBPageOCRZone, pageNum);
                foreach (OCR.ZoneResult zr in zrl)
                {
                    DocumentOCRRecognitionDS.FTBPageOCRZoneRow newRec =
                        (DocumentOCRRecognitionDS.FTBPageOCRZoneRow)typedDS.FTBPageOCRZone.NewRow();
                    newRec.ItemID = System.Guid.NewGuid();
                    newRec.OCRID = this.ocrID;
                    newRec.FileID = this.ObjectID;
                    newRec.DocPageNumber = pageNum;
                    newRec.SequenceNumber = zr.SequenceNumber;
                    // For example, Text null or "" is stored as " ", while "A" is stored
                    // unchanged. The cached array set below still holds the caller's original null
                    // or empty text.
                    if (zr.Text == null || zr.Text.Equals(""))
                        newRec.Text = " "; //strictly " " as "" will cause the inserting fails with "Cannot insert NULL into  ROW[FTBPageOCRZone.Text]"
                    else
                        newRec.Text = zr.Text;

                    newRec.XPos = zr.Left;
                    newRec.YPos = zr.Top;
                    newRec.Width = zr.Width;
                    newRec.Height = zr.Height;
                    newRec.LastModified = System.DateTime.UtcNow;
                    typedDS.FTBPageOCRZone.AddFTBPageOCRZoneRow(newRec);
                }
                // One insert writes every zone row added above, including those given the
                // single-space text.
                InsertDataTableRecords(new System.Data.DataTable[] { typedDS.FTBPageOCRZone });
                //NOTE: AcceptChanges() is crucial!!
                typedDS.FTBPageOCRZone.AcceptChanges();

                int pgInd = pageNum - 1;
                if (docOCRResults[pgInd] == null)
                {
                    OCR.RecognitionResult docResult = new OCR.RecognitionResult();
                    docOCRResults[pgInd] = docResult;
                }
                // The cache stores the caller's zone array as given, so GetZoneResult returns it
                // unchanged, even where the stored rows got " ".
                docOCRResults[pgInd].ZoneResults = zrl;
                transaction.Complete();
            }
        }

        /// <summary>
        /// Insert the Handwriting to database.
        /// </summary>
        /// <param name="pageNum">Page number.</param>
        /// <param name="hwrl">Collection of handwriting results.</param>
        public virtual void InsertHandwriting(int pageNum, DORLERIA.OCR.HandwritingResult[] hwrl)
        {
            using (TransactionScope transaction = new TransactionScope(scopeOption, options))
            {
                // Old handwriting rows of the page are removed before the new set is added.
                deletePageEntries(typedDS.FTBPageOCRHandwriting, pageNum);
                foreach (OCR.HandwritingResult hwr in hwrl)
                {
                    DocumentOCRRecognitionDS.FTBPageOCRHandwritingRow newRec =
                        (DocumentOCRRecognitionDS.FTBPageOCRHandwritingRow)typedDS.FTBPageOCRHandwriting.NewRow();
                    newRec.ItemID = System.Guid.NewGuid();
                    newRec.OCRID = this.ocrID;
                    newRec.FileID = this.ObjectID;
                    newRec.DocPageNumber = pageNum;
                    newRec.Text = hwr.TextResult;
                    newRec.XPos = hwr.Left;
                    newRec.YPos = hwr.Top;
                    newRec.Width = hwr.Width;
                    // Width and Height are written here, although EstablishObject reads back only
                    // text, x and y for this table.
                    newRec.Height = hwr.Height;
                    newRec.LastModified = System.DateTime.UtcNow;
                    typedDS.FTBPageOCRHandwriting.AddFTBPageOCRHandwritingRow(newRec);
                }
                InsertDataTableRecords(new System.Data.DataTable[] { typedDS.FTBPageOCRHandwriting });
                //NOTE: AcceptChanges() is crucial!!
                typedDS.FTBPageOCRHandwriting.AcceptChanges();

                int pgInd = pageNum - 1;
                if (docOCRResults[pgInd] == null)
                {
                    OCR.RecognitionResult docResult = new OCR.RecognitionResult();
                    docOCRResults[pgInd] = docResult;
                }
                // Replaces this page's cached handwriting with the caller's array once the rows
                // are written.
                docOCRResults[pgInd].HandwritingResults = hwrl;
                transaction.Complete();
            }
        }

        #endregion


        #region utility methods

        /// <summary>
        /// Get plain text content of the document from database engine.
        /// </summary>
        /// <param name="pageNumber">Page number.</param>
        /// <returns>String of plain text.</returns>
        public string GetPlainText(int pageNumber)
        {
            // Returns "" when no cache exists or the page slot is null. Otherwise it returns the
            // slot's PlainText as it is, which is null when the slot was filled only with other
            // kinds.
            string plainText = "";
            if (docOCRResults != null)
            {
                // pageNumber is 1-based and not range-checked, so 0 or a number above the slot
                // count throws IndexOutOfRangeException.
                if (docOCRResults[pageNumber - 1] != null)
                {
                    plainText = docOCRResults[pageNumber - 1].PlainText;
                }
            }
            return plainText;
        }

        /// <summary>
        /// Get barcode results for the specified document page from database engine.
        /// </summary>
        /// <param name="pageNumber">Page number.</param>
        /// <returns>Array of barcode results for the page.</returns>
        public DORLERIA.OCR.BarCodeResult[] GetBarcodeResult(int pageNumber)
        {
            DORLERIA.OCR.BarCodeResult[] bcrl = null;
            if (this.docOCRResults != null && docOCRResults[pageNumber - 1] != null)
            {
                // This reads the cached array only, and returns null when the page slot was
                // never filled.
                bcrl = docOCRResults[pageNumber - 1].BarCodeResults;
            }
            return bcrl;
        }

        /// <summary>
        /// Get MICR results for the specified document page from database engine.
        /// </summary>
        /// <param name="pageNumber">Page number.</param>
        /// <returns>Array of MICR results for the page.</returns>
        public DORLERIA.OCR.MicrResult[] GetMicrResult(int pageNumber)
        {
            DORLERIA.OCR.MicrResult[] mrl = null;
            // Same pattern as the barcode reader: null when there is no cache, the slot is empty,
            // or the slot has no MICR results.
            if (this.docOCRResults != null && docOCRResults[pageNumber - 1] != null)
            {
                mrl = docOCRResults[pageNumber - 1].MicrResults;
            }
            return mrl;
        }

        /// <summary>
        /// Get Zone results for the specified document page from database engine.
        /// </summary>
        /// <param name="pageNumber">Page number.</param>
        /// <returns>Array of Zone results for the page.</returns>
        public DORLERIA.OCR.ZoneResult[] GetZoneResult(int pageNumber)
        {
            DORLERIA.OCR.ZoneResult[] zrl = null;
            // Reads the cached zones only, so zones written by SetDocOCRResult or read by
            // GetPageOCRResult do not appear unless they also reached this cache.
            if (this.docOCRResults != null && docOCRResults[pageNumber - 1] != null)
            {
                zrl = docOCRResults[pageNumber - 1].ZoneResults;
            }
            return zrl;
        }

        /// <summary>
        /// Get Handwriting results for the specified document page from database engine.
        /// </summary>
        /// <param name="pageNumber">Page number.</param>
        /// <returns>Array of Handwriting results for the page.</returns>
        public DORLERIA.OCR.HandwritingResult[] GetHandwritingResult(int pageNumber)
        {
            DORLERIA.OCR.HandwritingResult[] hwrl = null;
            // Returns the cached handwriting array, which after EstablishObject carries only text,
            // left and top values.
            if (this.docOCRResults != null && docOCRResults[pageNumber - 1] != null)
            {
                hwrl = docOCRResults[pageNumber - 1].HandwritingResults;
            }
            return hwrl;
        }

        /// <summary>
        /// Get TextBehind results for the specified document page from database engine.
        /// </summary>
        /// <param name="pageNumber">Page number.</param>
        /// <returns>Array of TextBehind results for the page.</returns>
        public DORLERIA.OCR.WordBlockResult[] GetTextBehind(int pageNumber)
        {
            DORLERIA.OCR.WordBlockResult[] wbrl = null;
            // Word blocks cached by EstablishObject lack SequenceNumber, while those set by
            // InsertWordBlocks are the caller's own objects.
            if (this.docOCRResults != null && docOCRResults[pageNumber - 1] != null)
            {
                wbrl = docOCRResults[pageNumber - 1].WordBlockResults;
            }
            return wbrl;
        }


        /// <summary>
        /// Check whether corresponding records exist in database.
        /// </summary>
        /// <param name="fileID">The file ID for the page, as a string literal (with single quote).</param>
        /// <param name="rType">OCR.RecognitionType.</param>
        /// <param name="pageNum">Page number.</param>
        /// <returns>True - has count entries; False - has no count entry.</returns>
        public virtual bool HasDatabaseEntry(string fileID, OCR.RecognitionType rType, int pageNum)
        {
            // An empty name stands for a type with no table. Such a type answers false without any
            // query.
            string tName = "";
            bool hasEffect = false;
            // Five RecognitionType values map to a table. Any other value keeps tName empty, so
            // the method returns false for it.
            switch (rType)
            {
                case DORLERIA.OCR.RecognitionType.PlainTextInfo:
                    tName = "FTBPageOCRPlainText";
                    break;
                case DORLERIA.OCR.RecognitionType.BarCodeInfo:
                    tName = "FTBPageOCRBarCodes";
                    break;
                case DORLERIA.OCR.RecognitionType.HandwritingInfo:
                    tName = "FTBPageOCRHandwriting";
                    break;
                case DORLERIA.OCR.RecognitionType.WordBlockInfo:
                    tName = "FTBPageOCRWordBlocks";
                    break;
                case DORLERIA.OCR.RecognitionType.MICRInfo:
                    tName = "FTBPageOCRMICR";
                    break;
            }
            if (tName != "")
            {
                // The query is built as text: fileID passes through FormatLiteral and the page
                // number is appended as its integer string. For MICR and page 2 this reads SELECT
                // DocPageNumber FROM FTBPageOCRMICR WHERE FIleID = followed by the literal, then
                // AND DocPageNumber = 2.
                StringBuilder cmd = new StringBuilder("SELECT DocPageNumber FROM ");
                cmd.Append(tName);
                cmd.Append(" WHERE FIleID = ");
                cmd.Append(FormatLiteral(fileID));
                cmd.Append(" AND DocPageNumber = ");
                cmd.Append(pageNum.ToString());
                // Any returned row gives true. The OCR ID is not part of the filter, so rows for
                // that file and page count whatever recognition they belong to.
                DataSet hzDs = this.GetRecords(cmd.ToString(), false);
                if (hzDs.Tables[0].Rows.Count > 0)
                {
                    hasEffect = true;
                }
            }
            return hasEffect;
        }

        /// <summary>
        /// Update word blocks for an OCR page.
        /// </summary>
        /// <param name="databaseID">The database ID for the page.</param>
        /// <param name="versionID">The repository ID for the page.</param>
        /// <param name="pageNumber">Page number.</param>
        /// <param name="newWords">New word block results.</param>
        public void UpdateWordBlocks(Guid databaseID, Guid versionID, int pageNumber, DORLERIA.OCR.WordBlockResult[] newWords)
        {
            //retrive ocrID
            Guid ocrID = Guid.Empty;
            // The OCR ID is found by the versionID argument, not by this object's ID, and the
            // lookup runs before the transaction scope opens.
            ocrID = this.GetID(typedDS.FTBDocumentOCRRecognition, typedDS.FTBDocumentOCRRecognition.ItemIDColumn, typedDS.FTBDocumentOCRRecognition.VersionIDColumn, FormatLiteral(versionID));
            using (TransactionScope transaction = new TransactionScope(scopeOption, options))
            {

                // With no recognition row for versionID, nothing is deleted or written, yet the
                // scope still completes.
                if (ocrID != Guid.Empty)
                {
                    //Remove existing plain text for this page
                    string[] tableNames = { typedDS.FTBPageOCRPlainText.TableName };
                    string[] columnNames = { typedDS.FTBPageOCRPlainText.OCRIDColumn.ColumnName, typedDS.FTBPageOCRPlainText.DocPageNumberColumn.ColumnName };
                    // Plain text of the page is replaced first, with text rebuilt from the new
                    // words, so both tables change in the same scope.
                    DeleteDataTableRecords(tableNames, columnNames, new string[] { FormatLiteral(ocrID), FormatLiteral(pageNumber) });
                    typedDS.FTBPageOCRPlainText.AcceptChanges();

                    //insert new plain text
                    typedDS.FTBPageOCRPlainText.AddFTBPageOCRPlainTextRow(System.Guid.NewGuid(), ocrID, versionID,
                        pageNumber, GetPlainTextFromWordBlocks(newWords), DateTime.Now);
                    // GetPlainTextFromWordBlocks reorders newWords in place by SequenceNumber, so
                    // the word-block rows written below also go in sequence order. The plain text
                    // row takes versionID as its FileID.
                    this.InsertDataTableRecords(new System.Data.DataTable[] { typedDS.FTBPageOCRPlainText });

                    //Remove existing WordBlockResults for this page
                    tableNames = new string[] { typedDS.FTBPageOCRWordBlocks.TableName };
                    columnNames = new string[] { typedDS.FTBPageOCRWordBlocks.OCRIDColumn.ColumnName, typedDS.FTBPageOCRWordBlocks.DocPageNumberColumn.ColumnName };
                    // Old word blocks of the page are matched on the OCR ID found by versionID and
                    // on pageNumber.
                    DeleteDataTableRecords(tableNames, columnNames, new string[] { FormatLiteral(ocrID), FormatLiteral(pageNumber) });
                    typedDS.FTBPageOCRWordBlocks.AcceptChanges();

                    //insert new Word blocks
                    foreach (DORLERIA.OCR.WordBlockResult wordResult in newWords)
                    {
                        // The word-block rows take this.ObjectID as FileID, while the plain text
                        // row above takes versionID.
                        typedDS.FTBPageOCRWordBlocks.AddFTBPageOCRWordBlocksRow(System.Guid.NewGuid(), ocrID, this.ObjectID,
                            pageNumber, wordResult.Word, wordResult.OriginalWord,
                            wordResult.Left, wordResult.Top, wordResult.Width, wordResult.Height, DateTime.Now, wordResult.SequenceNumber);
                    }
                    this.InsertDataTableRecords(new System.Data.DataTable[] { typedDS.FTBPageOCRWordBlocks });
                } 

                transaction.Complete();
            }
        }

        /// <summary>
        /// Sorts the given array itself, not a copy, by ascending SequenceNumber, then joins the
        /// words with a space before each one. Example: sequences 3 "c", 1 "a", 2 "b" become a, b,
        /// c, and the result is " a b c" with a leading space. An empty array gives "", and a null
        /// array throws at Length.
        /// </summary>
        private string GetPlainTextFromWordBlocks(DORLERIA.OCR.WordBlockResult[] newWords)
        {
            int i,j;
                DORLERIA.OCR.WordBlockResult tempRec = null;

                //sort for sequence order
                for (i = 0; i < newWords.Length; i++)
                {
                    // Exchange sort: after pass i, slot i holds the smallest SequenceNumber among
                    // slots i onward. Work grows with the square of the word count, so 1,000 words
                    // take about 500,000 comparisons.
                    for (j = i + 1; j < newWords.Length; j++)
                    {
                        if (newWords[i].SequenceNumber > newWords[j].SequenceNumber)
                        {
                            tempRec = newWords[i];
                            newWords[i] = newWords[j];
                            newWords[j] = tempRec;
                        }
                    }
                }

                // The builder starts empty, so the only leading character of the result is the
                // space added before the first word.
                StringBuilder plainText = new StringBuilder(string.Empty);
                for (int k = 0; k < newWords.Length; k++)
                    plainText.Append(" " + newWords[k].Word);
                return plainText.ToString();
        }


        /// <summary>
        /// Remove all OCR recognition results from database.
        /// </summary>
        public void DeleteDocumentOCRRecognition()
        {
            // Uses the ocrID field set by EstablishObject. SetDocOCRResult and UpdateWordBlocks do
            // not change that field.
            using (TransactionScope transaction = new TransactionScope(scopeOption, options))
            {
                // Child rows in the six page tables are deleted first, each by its OCRID column,
                // and the recognition row last. The same two arrays are reused by overwriting
                // element 0 before each call.
                string[] tableArray = { typedDS.FTBPageOCRBarCodes.TableName };
                string[] fieldArray = { "OCRID" };
                DeleteDataTableRecords(tableArray, fieldArray, new string[] { FormatLiteral(ocrID) });
                tableArray[0] = typedDS.FTBPageOCRMICR.TableName;
                fieldArray[0] = "OCRID";
                DeleteDataTableRecords(tableArray, fieldArray, new string[] { FormatLiteral(ocrID) });
                tableArray[0] = typedDS.FTBPageOCRHandwriting.TableName;
                fieldArray[0] = "OCRID";
                DeleteDataTableRecords(tableArray, fieldArray, new string[] { FormatLiteral(ocrID) });
                tableArray[0] = typedDS.FTBPageOCRPlainText.TableName;
                fieldArray[0] = "OCRID";
                DeleteDataTableRecords(tableArray, fieldArray, new string[] { FormatLiteral(ocrID) });
                tableArray[0] = typedDS.FTBPageOCRWordBlocks.TableName;
                fieldArray[0] = "OCRID";
                DeleteDataTableRecords(tableArray, fieldArray, new string[] { FormatLiteral(ocrID) });
                tableArray[0] = typedDS.FTBPageOCRZone.TableName;
                fieldArray[0] = "OCRID";
                DeleteDataTableRecords(tableArray, fieldArray, new string[] { FormatLiteral(ocrID) });
                tableArray[0] = typedDS.FTBDocumentOCRRecognition.TableName;
                // The recognition row is deleted by its ItemID, as the lookups use ItemID
                // and VersionID.
                fieldArray[0] = typedDS.FTBDocumentOCRRecognition.ItemIDColumn.ColumnName;
                // ItemID of the recognition row holds the same value the page tables store as
                // OCRID, so this removes the parent of all rows deleted above.
                DeleteDataTableRecords(tableArray, fieldArray, new string[] { FormatLiteral(ocrID) });
                // Completes only after all seven deletes succeed, so a failure leaves every table
                // as it was.
                transaction.Complete();
            }
        }
        #endregion

        #region protected methods

        /// <summary>
        /// Remove records for a page from the table.
        /// </summary>
        /// <param name="table">Table in the DataSet.</param>
        /// <param name="pageNum">Page number.</param>
        protected virtual void deletePageEntries(DataTable table, int pageNum)
        {
            // Opens its own scope inside the caller's scope, using the same scopeOption and
            // options as the Insert* methods.
            using (TransactionScope transaction = new TransactionScope(scopeOption, options))
            {
                // With EnforceConstraints off, the DataSet does not check its constraints while
                // only three columns of the table are loaded.
                typedDS.EnforceConstraints = false;
                GetDataSetRecords(typedDS, table, new DataColumn[]{
                    typedDS.FTBPageOCRWordBlocks.ItemIDColumn,
                    typedDS.FTBPageOCRWordBlocks.OCRIDColumn,
                        typedDS.FTBPageOCRWordBlocks.DocPageNumberColumn },
                    null, null, null, null, null);
                // For rows loaded from the database, Delete only sets their state to Deleted
                // without removing them from Rows, so the index i stays valid through the loop.
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    DataRow rec = table.Rows[i];
                    // Both OCR IDs are turned into strings by Guid.ToString, so the test matches
                    // when the two GUIDs are equal. Only rows of the current ocrID and the given
                    // page are marked.
                    if (((System.Guid)rec["OCRID"]).ToString() == this.ocrID.ToString() &&
                         (int)rec["DocPageNumber"] == pageNum)
                    {
                        rec.Delete();
                    }
                }
                // The table, now holding the rows marked Deleted, is passed to DeleteTableRecords
                // within this scope.
                DeleteTableRecords(table);
                transaction.Complete();
            }
        }
        #endregion
    
        /// <summary>
        /// Retrieve the plain text content of the document.
        /// </summary>
        /// <returns>String of document text.</returns>
        public string GetDocumentText()
        {
            StringBuilder sb = new StringBuilder();

            // Returns "" when no cache has been built. The text comes only from cached slots,
            // never from the database.
            if (docOCRResults != null)
            {
                for (int i = 0; i < docOCRResults.Length; i++)
                {
                    if (docOCRResults[i] != null)
                    {
                        // Every slot before the last adds a trailing space and the last does not.
                        // For example, "a", "b", "c" give "a b c"; "a", null, "c" give "a c"
                        // because the null slot is skipped; and "a", "b", null leave "a b " with
                        // its trailing space.
                        if (i <= (docOCRResults.Length - 2))
                        {
                            sb.Append(docOCRResults[i].PlainText + " ");
                        }
                        else
                        {
                            sb.Append(docOCRResults[i].PlainText);
                        }
                    }
                }
            }
            return sb.ToString();
        }
    }
}
