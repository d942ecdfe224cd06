/*
 * Wraps a native OCR engine and a barcode reader behind one dedicated worker thread, so that every
 * engine call runs on that same thread. A public ocr* method stores its arguments in static
 * fields, then calls a static request method that clears the read-only flag on the image and hands
 * a command to the worker with SignalAndWait. The worker wakes on functionCall, runs the matching
 * private routine, which writes its text or an exception back into static fields, and sets
 * functionReturn. The caller then rethrows any stored exception and returns the stored text.
 * Engine load and unload are reference counted across instances.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading;
using Nuance.OmniPage.CSDK;
using Nuance.OmniPage.CSDK.ArgTypes;
using DORLERIA.Fortis;
using System.IO;

namespace DORLERIA.FortisBlue.OAL
{
	public class OCR : IDisposable
	{
		// Variables
		public Boolean IsBusy
		{
			get { return isBusy; }
			set { isBusy = value; }
		}
		private static bool isBusy = false;

		/// <summary>
		/// Resolved once from configuration when the type is first used; the licence path below is
		/// combined relative to this folder.
		/// </summary>
		private static String enginePath = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_OCR_SERVICE, FortisConstants.CONFIG_KEY_OCR_DLL_PATH);
		private static String openLicensePath = Path.Combine(enginePath, ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_OCR_SERVICE, FortisConstants.CONFIG_KEY_OCR_LIC_PATH));
		private static String openLicensePassword = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_OCR_SERVICE, FortisConstants.CONFIG_KEY_OCR_PASS);
		/// <summary>
		/// Path of the per-load temporary copy of the licence file; null or empty means there is no
		/// copy to delete at unload.
		/// </summary>
		private static String licensePathUsed = "";

		// Sub-ordinate Thread Code
		//=======================================================
		static Thread frengineThread = null;
		/// <summary>
		/// Both events auto-reset, so each Set releases exactly one wait: functionCall wakes the
		/// worker for one command and functionReturn releases the caller that issued it.
		/// </summary>
		static EventWaitHandle functionCall = new EventWaitHandle(false, EventResetMode.AutoReset);
		static EventWaitHandle functionReturn = new EventWaitHandle(false, EventResetMode.AutoReset);

		private enum EngineCommand {None, Load, Recognize, ZoneRecognize, FullPageRecognize, MICRZoneRecognize, MICRRecognize, BarcodeZoneRecognize, BarcodeRecognize, Unload};

		/// <summary>
		/// The command and the fields below form a single request and result slot shared by all
		/// callers, so only one request can be in flight at a time.
		/// </summary>
		static EngineCommand command = EngineCommand.None;
		static string inputFileName = "";
		static string outputFileName = "";
		static string zoneRecognizedText = "";
		static string MICRzoneRecognizedText = "";
		static string MICRRecognizedText = "";
		static string barcodezoneRecognizedText = "";
		static string barcodeRecognizedText = "";
		static string archivePath = "";
		static Exception currentException = null;
		static Guid fileID = Guid.Empty;
		/// <summary>
		/// Counts Load commands not yet matched by Unload; it is only touched on the worker thread,
		/// so it needs no locking.
		/// </summary>
		static int countOfLoads = 0;
		static String micrtype;
		private static string barcodetype;
		private static string filepath;
		private static int left;
		private static int top;
		private static int right;
		private static int bottom;
		private static String ocrLanguages;
		private static int orientation;

		/// <summary>
		/// Each instance adds one load reference; the engine itself initialises only for the first.
		/// </summary>
		public OCR()
		{
			LoadEngine();
		}

		/// <summary>
		/// Drops this instance's load reference; the engine quits and the worker thread ends only
		/// when the count reaches zero.
		/// </summary>
		public void Dispose()
		{
			UnloadEngine();
		}

		public static void LoadEngine()
		{
			// Prepends the engine folder so the engine's native libraries resolve from it; each
			// call prepends it again.
			Environment.SetEnvironmentVariable("PATH", enginePath + ";" + Environment.GetEnvironmentVariable("PATH"));
			// Starts the worker on first use or after an unload cleared the field; the thread must
			// exist before the command is signalled, or SignalAndWait would block forever.
			if (frengineThread == null)
			{
				frengineThread = new Thread(new ThreadStart(threadProc));
				frengineThread.Start();
			}

			// The command is written before signalling, and SignalAndWait blocks until the worker
			// has finished it.
			command = EngineCommand.Load;
			EventWaitHandle.SignalAndWait(functionCall, functionReturn);
		}

		public static void UnloadEngine()
		{
			command = EngineCommand.Unload;
			EventWaitHandle.SignalAndWait(functionCall, functionReturn);
			// Cleared so that a later LoadEngine starts a new worker.
			frengineThread = null;
		}

		/// <summary>
		/// The caller's output file name is stored but replaced inside recognize by a name built
		/// from the archive path and file ID.
		/// </summary>
		public static void Recognize(string _inputFileName, string _outputFileName, Guid _fileID, string _archivePath)
		{
			inputFileName = _inputFileName;
			outputFileName = _outputFileName;
			archivePath = _archivePath;
			fileID = _fileID;

			// The read-only flag is cleared on the caller's thread before the worker opens the
			// file; a missing file is left for the engine to report.
			if (File.Exists(inputFileName))
			{
				FileAttributes attributes = File.GetAttributes(inputFileName);
				File.SetAttributes(inputFileName, attributes & (~FileAttributes.ReadOnly));
			}

			command = EngineCommand.Recognize;
			EventWaitHandle.SignalAndWait(functionCall, functionReturn);
		}

		public static void ZoneRecognize(String _filepath, int _left, int _top, int _right, int _bottom)
		{
			filepath = _filepath;
			left = _left;
			top = _top;
			right = _right;
			bottom = _bottom;

			if (File.Exists(filepath))
			{
				FileAttributes attributes = File.GetAttributes(filepath);
				File.SetAttributes(filepath, attributes & (~FileAttributes.ReadOnly));
			}

			command = EngineCommand.ZoneRecognize;
			EventWaitHandle.SignalAndWait(functionCall, functionReturn);
		}

		public static void MICRZoneRecognize(String _micrtype, String _filepath, int _left, int _top, int _right, int _bottom)
		{
			micrtype = _micrtype;
			filepath = _filepath;
			left = _left;
			top = _top;
			right = _right;
			bottom = _bottom;

			if (File.Exists(filepath))
			{
				FileAttributes attributes = File.GetAttributes(filepath);
				File.SetAttributes(filepath, attributes & (~FileAttributes.ReadOnly));
			}

			command = EngineCommand.MICRZoneRecognize;
			EventWaitHandle.SignalAndWait(functionCall, functionReturn);
		}

		public static void MICRRecognize(String _micrtype, String _filepath)
		{
			micrtype = _micrtype;
			filepath = _filepath;

			if (File.Exists(filepath))
			{
				FileAttributes attributes = File.GetAttributes(filepath);
				File.SetAttributes(filepath, attributes & (~FileAttributes.ReadOnly));
			}

			command = EngineCommand.MICRRecognize;
			EventWaitHandle.SignalAndWait(functionCall, functionReturn);
		}

		public static void BarcodeZoneRecognize(String _barcodetype, String _filepath, int _left, int _top, int _right, int _bottom)
		{
			barcodetype = _barcodetype;
			filepath = _filepath;
			left = _left;
			top = _top;
			right = _right;
			bottom = _bottom;

			if (File.Exists(filepath))
			{
				FileAttributes attributes = File.GetAttributes(filepath);
				File.SetAttributes(filepath, attributes & (~FileAttributes.ReadOnly));
			}

			command = EngineCommand.BarcodeZoneRecognize;
			EventWaitHandle.SignalAndWait(functionCall, functionReturn);
		}

		public static void BarcodeRecognize(String _barcodetype, String _filepath)
		{
			barcodetype = _barcodetype;
			filepath = _filepath;

			if (File.Exists(filepath))
			{
				FileAttributes attributes = File.GetAttributes(filepath);
				File.SetAttributes(filepath, attributes & (~FileAttributes.ReadOnly));
			}

			command = EngineCommand.BarcodeRecognize;
			EventWaitHandle.SignalAndWait(functionCall, functionReturn);
		}

		/// <summary>
		/// The whole page becomes one zone; the text lands in the same field that ZoneRecognize
		/// uses.
		/// </summary>
		public static void FullPageRecognize(String _filepath)
		{
			filepath = _filepath;

			if (File.Exists(filepath))
			{
				FileAttributes attributes = File.GetAttributes(filepath);
				File.SetAttributes(filepath, attributes & (~FileAttributes.ReadOnly));
			}

			command = EngineCommand.FullPageRecognize;
			EventWaitHandle.SignalAndWait(functionCall, functionReturn);
		}

		/// <summary>
		/// Worker loop: one command per wake-up, then command is reset to None and the caller
		/// released; the thread only exits when an Unload brings the load count to zero.
		/// </summary>
		static void threadProc()
		{
			currentException = null;
			while (true)
			{
				// Errors from the routines below are caught inside them and left in
				// currentException, so the loop keeps serving commands after a failure.
				functionCall.WaitOne();
				switch (command)
				{
					case EngineCommand.Load:
						// Post-increment: only the transition from 0 to 1 initialises the engine,
						// e.g. two instances give counts 1 then 2 and a single loadEngine call.
						if (countOfLoads++ == 0)
						{
							loadEngine();
						}
						break;
					case EngineCommand.Recognize:
						recognize();
						break;
					case EngineCommand.ZoneRecognize:
						zonerecognize();
						break;
					case EngineCommand.FullPageRecognize:
						fullpagerecognize();
						break;
					case EngineCommand.MICRZoneRecognize:
						micrzonerecognize();
						break;
					case EngineCommand.MICRRecognize:
						micrrecognize();
						break;
					case EngineCommand.BarcodeRecognize:
						barcoderecognize();
						break;
					case EngineCommand.BarcodeZoneRecognize:
						barcodezonerecognize();
						break;
					case EngineCommand.Unload:
						// Pre-decrement: with two loads, the first Unload takes the count to 1 and
						// only releases the caller; the second reaches 0, quits the engine and
						// ends the thread.
						if (--countOfLoads == 0)
						{
							unloadEngine();
							command = EngineCommand.None;
							// The caller must be released before returning, or UnloadEngine would
							// stay blocked in SignalAndWait.
							functionReturn.Set();
							return;
						}
						break;
				}
				command = EngineCommand.None;
				functionReturn.Set();
			}
		}

		static void loadEngine()
		{
			// A fresh GUID name gives each load its own licence copy in the temp folder, so a
			// stale copy from another load is never overwritten.
			licensePathUsed = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".lcxz");
			try
			{
				// A missing licence file fails the load like a refused licence, rather than ending
				// the worker thread and the process.
				File.Copy(openLicensePath, licensePathUsed);
				CheckErrorThrowException("loadEngine: kRecSetLicense", RecAPI.kRecSetLicense(licensePathUsed, openLicensePassword));
			}
			catch (Exception e)
			{
				currentException = e;
				try
				{
					File.Delete(licensePathUsed);
				}
				catch
				{
				}
				licensePathUsed = null;
			}

			// The working directory is switched to the engine folder only for initialisation and
			// restored afterwards, even when initialisation fails, because the failure is caught.
			String currentDir = Environment.CurrentDirectory;
			Environment.CurrentDirectory = enginePath;
			try
			{
				CheckErrorThrowException("loadEngine: RecInitPlus", RecAPIPlus.RecInitPlus(null, null));
			}
			catch (Exception e)
			{
				currentException = e;
				// After a failed initialisation the licence copy is removed and the path cleared,
				// so unloadEngine has no file to delete.
				try { File.Delete(licensePathUsed); } catch { }
				licensePathUsed = null;
			}
			Environment.CurrentDirectory = currentDir;
		}

		static void unloadEngine()
		{
			// Collection and finalizers run on the worker before the licence copy is removed and
			// the engine quits.
			GC.Collect();
			GC.WaitForPendingFinalizers();

			try
			{
				// A null or empty path means loadEngine already removed the copy or never made
				// one.
				if (!String.IsNullOrEmpty(licensePathUsed))
				{
					File.Delete(licensePathUsed);
				}
			}
			catch
			{
			}

			RecAPIPlus.RecQuitPlus();
		}

		static void recognize()
		{
			try
			{
				CheckErrorThrowException("recognize: RecSetOutputLevel", RecAPIPlus.RecSetOutputLevel(0, OUTPUTLEVEL.OUTPUT_FULL));

				// Builds the output name from the archive folder and the ID with hyphens removed,
				// e.g. archive C:\arc and ID 1b4e28ba-2fa1-11d2-883f-0016d3cca427 give
				// C:\arc\1b4e28ba2fa111d2883f0016d3cca427.rtf; an existing file of that name is
				// unlocked and deleted first.
				outputFileName = archivePath + "\\" + fileID.ToString().Replace("-", "") + ".rtf";
				FileAttributes attributes;
				if(File.Exists(outputFileName))
				{
					attributes = File.GetAttributes(outputFileName);
					File.SetAttributes(outputFileName, attributes & (~FileAttributes.ReadOnly));
					File.Delete(outputFileName);
				}

				// A full path is passed so the engine does not resolve the name against its own
				// working directory.
				String[] inputFileNames = new String[] { Path.GetFullPath(inputFileName) };
				CheckErrorThrowException("zonerecognize: kRecSetLanguages", RecAPI.kRecSetLanguages(0, MakeLanguageArray(ocrLanguages)));
				CheckErrorThrowException("recognize: RecSetOutputFormat", RecAPIPlus.RecSetOutputFormat(0, "Converters.Text.RTF6"));
				CheckErrorThrowException("recognize: RecProcessPagesEx", RecAPIPlus.RecProcessPagesEx(0, outputFileName, inputFileNames, null));
			}
			catch (Exception e)
			{
				currentException = new Exception();
				currentException = e;
			}
		}

		/// <summary>
		/// Results are built from the recognised letters rather than an output file; the image
		/// handle is always freed in finally once it was loaded.
		/// </summary>
		static void fullpagerecognize()
		{
			IntPtr hImg = IntPtr.Zero;
			try
			{
				zoneRecognizedText = "";
				CheckErrorThrowException("fullpagerecognize: kRecLoadImgF", RecAPI.kRecLoadImgF(0, filepath, out hImg, RecAPI.IMGF_FIRSTPAGE));
				IMG_INFO imgInfo;
				CheckErrorThrowException("fullpagerecognize: kRecGetImgInfo", RecAPI.kRecGetImgInfo(0, hImg, IMAGEINDEX.IMAGE_ORIGINAL, out imgInfo));

				// The zone spans the whole first page, from 0,0 to the pixel size reported by the
				// engine.
				ZONE zone = new ZONE();
				zone.rectBBox.left = 0;
				zone.rectBBox.top = 0;
				zone.rectBBox.right = imgInfo.Size.cx;
				zone.rectBBox.bottom = imgInfo.Size.cy;
				zone.type = ZONETYPE.PAGE;
				zone.fm = FILLINGMETHOD.ZONE;
				zone.rm = RECOGNITIONMODULE.OCR;
				zone.filter = CHR_FILTER.CHR_ALPHA | CHR_FILTER.CHR_DIGIT | CHR_FILTER.CHR_PUNC | CHR_FILTER.CHR_HIPUNC;
				zone.chk_sect = "";
				zone.chk_fn = null;
				zone.chk_control = CHKCONTROL.CC_ERROR_NO_ACTION;
				zone.userdata = 0;

				CheckErrorThrowException("zonerecognize: kRecSetLanguages", RecAPI.kRecSetLanguages(0, MakeLanguageArray(ocrLanguages)));
				CheckErrorThrowException("fullpagerecognize: kRecInsertZone", RecAPI.kRecInsertZone(hImg, IMAGEINDEX.IMAGE_ORIGINAL, zone, 0));
				CheckErrorThrowException("fullpagerecognize: kRecRecognize", RecAPI.kRecRecognize(0, hImg));

				LETTER[] letters;
				CheckErrorThrowException("fullpagerecognize: kRecGetLetters", RecAPI.kRecGetLetters(hImg, IMAGEINDEX.IMAGE_ORIGINAL, out letters));

				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				foreach (LETTER letter in letters)
				{
					// A letter flagged as a line or paragraph start contributes a newline in place
					// of its own code.
					bool isNewLine = (LETTERMAKEUP.RECMAKEUP_LINESTART & letter.makeup) == LETTERMAKEUP.RECMAKEUP_LINESTART;
					bool isNewPara = (LETTERMAKEUP.RECMAKEUP_PARAGSTART & letter.makeup) == LETTERMAKEUP.RECMAKEUP_PARAGSTART;

					if (isNewLine || isNewPara)
					{
						sb.Append(Environment.NewLine);
					}
					else
					{
						sb.Append(letter.code);
					}
				}
				zoneRecognizedText = sb.ToString();
			}
			catch (Exception e)
			{
				currentException = e;
			}
			finally
			{
				if (hImg != IntPtr.Zero)
				{
					RecAPI.kRecFreeImg(hImg);
				}
			}
		}

		/// <summary>
		/// Same flow as the full-page routine but over the caller's rectangle, with rotation and
		/// preprocessing applied before recognition and the result trimmed.
		/// </summary>
		static void zonerecognize()
		{
			IntPtr hImg = IntPtr.Zero;
			
			try
			{
				zoneRecognizedText = "";
				CheckErrorThrowException("zonerecognize: kRecLoadImgF", RecAPI.kRecLoadImgF(0, filepath, out hImg, RecAPI.IMGF_FIRSTPAGE));

				ZONE zone = new ZONE();
				zone.rectBBox.left = left;
				zone.rectBBox.top = top;
				zone.rectBBox.right = right;
				zone.rectBBox.bottom = bottom;
				zone.type = ZONETYPE.RECTANGLE;
				zone.fm = FILLINGMETHOD.ZONE;
				zone.rm = RECOGNITIONMODULE.OCR;
				zone.filter = CHR_FILTER.CHR_ALPHA | CHR_FILTER.CHR_DIGIT | CHR_FILTER.CHR_PUNC | CHR_FILTER.CHR_HIPUNC;
				zone.chk_sect = "";
				zone.chk_fn = null;
				zone.chk_control = CHKCONTROL.CC_ERROR_NO_ACTION;
				zone.userdata = 0;

				CheckErrorThrowException("zonerecognize: kRecSetLanguages", RecAPI.kRecSetLanguages(0, MakeLanguageArray(ocrLanguages)));
				CheckErrorThrowException("zonerecognize: kRecInsertZone", RecAPI.kRecInsertZone(hImg, IMAGEINDEX.IMAGE_ORIGINAL, zone, 0));
				// Rotation comes from the orientation field set by the caller; it is set before
				// preprocessing, which acts on the loaded image.
				CheckErrorThrowException("zonerecognize: kRecSetImgRotation", RecAPI.kRecSetImgRotation(0, GetOrientation()));

				CheckErrorThrowException("zonerecognize: kRecPreprocessImg", RecAPI.kRecPreprocessImg(0, hImg));
				CheckErrorThrowException("zonerecognize: kRecRecognize", RecAPI.kRecRecognize(0, hImg));

				LETTER[] letters;
				CheckErrorThrowException("zonerecognize: kRecGetLetters", RecAPI.kRecGetLetters(hImg, IMAGEINDEX.IMAGE_ORIGINAL, out letters));

				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				foreach (LETTER letter in letters)
				{
					sb.Append(letter.code);
				}
				zoneRecognizedText = sb.ToString().Trim();
			}
			catch (Exception e)
			{
				currentException = e;
			}
			finally
			{
				if (hImg != IntPtr.Zero)
				{
					RecAPI.kRecFreeImg(hImg);
				}
			}
		}
		
		/// <summary>
		/// Reads magnetic-ink characters across the whole first page with the MICR module; no
		/// language list is set for this path.
		/// </summary>
		static void micrrecognize()
		{
			IntPtr hImg = IntPtr.Zero;
			try
			{
				MICRRecognizedText = "";
				CheckErrorThrowException("micrrecognize: kRecLoadImgF", RecAPI.kRecLoadImgF(0, filepath, out hImg, RecAPI.IMGF_FIRSTPAGE));
				IMG_INFO imgInfo;
				CheckErrorThrowException("micrrecognize: kRecGetImgInfo", RecAPI.kRecGetImgInfo(0, hImg, IMAGEINDEX.IMAGE_ORIGINAL, out imgInfo));

				ZONE zone = new ZONE();
				zone.rectBBox.left = 0;
				zone.rectBBox.top = 0;
				zone.rectBBox.right = imgInfo.Size.cx;
				zone.rectBBox.bottom = imgInfo.Size.cy;
				zone.type = ZONETYPE.RECTANGLE;
				// This MICR zone uses the overlap filling method where the OCR zones use the zone
				// method.
				zone.fm = FILLINGMETHOD.OVERLAP;
				zone.rm = RECOGNITIONMODULE.MICR;
				zone.filter = CHR_FILTER.CHR_ALPHA | CHR_FILTER.CHR_DIGIT | CHR_FILTER.CHR_PUNC | CHR_FILTER.CHR_HIPUNC;
				zone.chk_sect = "";
				zone.chk_fn = null;
				zone.chk_control = CHKCONTROL.CC_ERROR_NO_ACTION;
				zone.userdata = 0;

				CheckErrorThrowException("micrrecognize: kRecInsertZone", RecAPI.kRecInsertZone(hImg, IMAGEINDEX.IMAGE_ORIGINAL, zone, 0));
				CheckErrorThrowException("micrrecognize: kRecRecognize", RecAPI.kRecRecognize(0, hImg));

				LETTER[] letters;
				CheckErrorThrowException("micrrecognize: kRecGetLetters", RecAPI.kRecGetLetters(hImg, IMAGEINDEX.IMAGE_ORIGINAL, out letters));

				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				foreach (LETTER letter in letters)
				{
					sb.Append(letter.code);
				}
				MICRRecognizedText = sb.ToString().Trim();
			}
			catch (Exception e)
			{
				currentException = e;
			}
			finally
			{
				if (hImg != IntPtr.Zero)
				{
					RecAPI.kRecFreeImg(hImg);
				}
			}
		}

		/// <summary>
		/// MICR over the caller's rectangle, with rotation and preprocessing like zonerecognize;
		/// the text is trimmed before it is stored.
		/// </summary>
		static void micrzonerecognize()
		{
			IntPtr hImg = IntPtr.Zero;			
			try
			{
				MICRzoneRecognizedText = "";
				CheckErrorThrowException("micrzonerecognize: kRecLoadImgF", RecAPI.kRecLoadImgF(0, filepath, out hImg, RecAPI.IMGF_FIRSTPAGE));

				ZONE zone = new ZONE();
				zone.rectBBox.left = left;
				zone.rectBBox.top = top;
				zone.rectBBox.right = right;
				zone.rectBBox.bottom = bottom;
				zone.type = ZONETYPE.RECTANGLE;
				zone.fm = FILLINGMETHOD.OVERLAP;
				zone.rm = RECOGNITIONMODULE.MICR;
				zone.filter = CHR_FILTER.CHR_ALPHA | CHR_FILTER.CHR_DIGIT | CHR_FILTER.CHR_PUNC | CHR_FILTER.CHR_HIPUNC;
				zone.chk_sect = "";
				zone.chk_fn = null;
				zone.chk_control = CHKCONTROL.CC_ERROR_NO_ACTION;
				zone.userdata = 0;
				
				CheckErrorThrowException("micrzonerecognize: kRecInsertZone", RecAPI.kRecInsertZone(hImg, IMAGEINDEX.IMAGE_ORIGINAL, zone, 0));
				CheckErrorThrowException("zonerecognize: kRecSetImgRotation", RecAPI.kRecSetImgRotation(0, GetOrientation()));
				CheckErrorThrowException("zonerecognize: kRecPreprocessImg", RecAPI.kRecPreprocessImg(0, hImg));

				CheckErrorThrowException("micrzonerecognize: kRecRecognize", RecAPI.kRecRecognize(0, hImg));
				
				LETTER[] letters;
				CheckErrorThrowException("micrzonerecognize: kRecGetLetters", RecAPI.kRecGetLetters(hImg, IMAGEINDEX.IMAGE_ORIGINAL, out letters));

				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				foreach (LETTER letter in letters)
				{
					sb.Append(letter.code);
				}
				MICRzoneRecognizedText = sb.ToString().Trim();
			}
			catch (Exception e)
			{
				currentException = e;
			}
			finally 
			{
				if (hImg != IntPtr.Zero)
				{
					RecAPI.kRecFreeImg(hImg);
				}
			}			 
		}
		
		/// <summary>
		/// Reads barcodes across the whole image, keeping the value of the first result whose type
		/// fits the requested type.
		/// </summary>
		static void barcoderecognize()
		{
			try
			{
				barcodeRecognizedText = "";
				Vintasoft.Barcode.BarcodeReader Reader = new Vintasoft.Barcode.BarcodeReader();
				Vintasoft.Barcode.BarcodeGlobalSettings.RegisterBarcodeReader("Example Licensee", "licensee.example", "BARCODE_REGISTRATION_KEY_PLACEHOLDER");
				Reader.Settings.AutomaticRecognition = true;
				Reader.Settings.ScanDirection = Vintasoft.Barcode.ScanDirection.BothHorizontalAndVertical;
				// The scan set comes from the requested type with the separation flag, so
				// autodetect here leaves out MaxiCode, DataMatrix and QR.
				Reader.Settings.ScanBarcodeTypes = GetBarcodeTypes(barcodetype, true);
				Vintasoft.Barcode.IBarcodeInfo[] infos = Reader.ReadBarcodes(filepath); 
				if (infos != null && infos.Length > 0)
				{
					for (int j = 0; j < infos.Length; j++)
					{					
						// A result is accepted when its type name appears in the string form of
						// the requested type set, e.g. request BT_Code39 accepts a Code 39 result;
						// autodetect accepts any result.
						if (GetBarcodeTypes(barcodetype).ToString().Contains(infos[j].BarcodeType.ToString()) || barcodetype == DORLERIA.Fortis.BarCodesType.BT_Autodetect.ToString())
						{
								barcodeRecognizedText = infos[j].Value;
								break;
						}
					}
				}

				Reader.ClearImage();
			}
			catch (Exception e)
			{
				currentException = e;
			}
		}

		/// <summary>
		/// Scans only the caller's rectangle for every barcode type and keeps the first value
		/// found.
		/// </summary>
		static void barcodezonerecognize()
		{
		    try
		    {
		        barcodezoneRecognizedText = "";
				Vintasoft.Barcode.BarcodeReader Reader = new Vintasoft.Barcode.BarcodeReader();
				Vintasoft.Barcode.BarcodeGlobalSettings.RegisterBarcodeReader("Example Licensee", "licensee.example", "BARCODE_REGISTRATION_KEY_PLACEHOLDER");
				Reader.Settings.AutomaticRecognition = true;
				Reader.Settings.ScanDirection = Vintasoft.Barcode.ScanDirection.BothHorizontalAndVertical;
				// Converts edges to origin and size: left 100, top 50, right 400, bottom 150 give
				// a 300 by 100 rectangle at 100,50.
				Reader.Settings.ScanRectangle = new System.Drawing.Rectangle(left, top, right - left, bottom - top);
				Reader.Settings.ScanBarcodeTypes = GetBarcodeTypes("BT_Autodetect");
				Vintasoft.Barcode.IBarcodeInfo[] infos = Reader.ReadBarcodes(filepath);
				if (infos != null && infos.Length > 0)
				{
					for (int j = 0; j < infos.Length; j++)
					{
						barcodezoneRecognizedText = infos[j].Value;
						break;
					}
				}
				
				Reader.ClearImage();

			}
			catch (Exception e)
			{
				currentException = e;
			}
		}

		string FormatString(string ary)
		{
			string value = "";
			for (int i = 0; i < ary.Length; i++)
			{
				if (ary[i] == 0x2028 || ary[i] == 0x2029)
				{
					value += Environment.NewLine;
				}
				else
				{
					value += ary[i];
				}
			}

			return value.Trim(Environment.NewLine.ToCharArray());
		}
		string RemoveNonASCII(String unicodeArray)
		{
			string value = "";
			for (int i = 0; i < unicodeArray.Length; i++)
			{
				if (unicodeArray[i] <= 128 && unicodeArray[i] > 0)
				{
					value += unicodeArray[i];
				}
				else if (unicodeArray[i] == 0x2028 || unicodeArray[i] == 0x2029)
				{
					value += Environment.NewLine;
				}
				else
				{
					value += " ";
				}
			}
			return value.Trim(Environment.NewLine.ToCharArray());
		}
		/// <summary>
		/// Fills all 124 slots with LANG_NONE, then enables English in slot 0; "English" and any
		/// other input give the same array, and the input must not be null because ToLower is
		/// called on it.
		/// </summary>
		public static LANG_ENA[] MakeLanguageArray(String strLanguages)
		{
			LANG_ENA[] ary = new LANG_ENA[124];
			for (int i = 0; i < 124; i++) ary[i] = LANG_ENA.LANG_NONE;
			if (strLanguages.ToLower() == "english")
			{
				ary[0] = LANG_ENA.LANG_ENG;
			}
			else
			{
				ary[0] = LANG_ENA.LANG_ENG;
			}

			return ary;
		}
		/// <summary>
		/// Maps the caller's orientation code to an engine rotation: 0 none, 1 ninety, 2 two
		/// hundred seventy, 3 one hundred eighty, 4 automatic, and any other value none.
		/// </summary>
		public static IMG_ROTATE GetOrientation()
		{
			switch(orientation)
			{
				case 0:
					return IMG_ROTATE.IR_0;
				case 1:
					return IMG_ROTATE.IR_90;
				case 2:
					return IMG_ROTATE.IR_270;
				case 3:
					return IMG_ROTATE.IR_180;
				case 4:
					return IMG_ROTATE.IR_AUTO;
				default:
					return IMG_ROTATE.IR_0;
			}
		}
		/// <summary>
		/// Maps a type name to reader flags; an unlisted name falls back to Code 128 plus Code 39,
		/// and several names share one flag, e.g. BT_UCC128 gives Code 128 and BT_IATA25 gives
		/// Interleaved 2 of 5.
		/// </summary>
		public static Vintasoft.Barcode.BarcodeType GetBarcodeTypes(String bcrtype, bool useForSeparation = false)
		{
			Vintasoft.Barcode.BarcodeType barcodetype = Vintasoft.Barcode.BarcodeType.BT_Code128 | Vintasoft.Barcode.BarcodeType.BT_Code39;
			
			switch (bcrtype)
			{
				case "BT_Autodetect":
					barcodetype = Vintasoft.Barcode.BarcodeType.BT_All;
					break;
				case "BT_Unknown":
					barcodetype = Vintasoft.Barcode.BarcodeType.BT_All;
					break;
				case "BT_Code39":
					barcodetype = Vintasoft.Barcode.BarcodeType.BT_Code39;
					break;
				case "BT_Code128":
					barcodetype = Vintasoft.Barcode.BarcodeType.BT_Code128;
					break;
				case "BT_Code93":
					barcodetype = Vintasoft.Barcode.BarcodeType.BT_Code93;
					break;
				case "BT_Interleaved25":
					barcodetype = Vintasoft.Barcode.BarcodeType.BT_Interleaved25;
					break;
				case "BT_EAN13":
					barcodetype = Vintasoft.Barcode.BarcodeType.BT_EAN13;
					break;
				case "BT_EAN8":
					barcodetype = Vintasoft.Barcode.BarcodeType.BT_EAN8;
					break;
				case "BT_PDF417":
					barcodetype = Vintasoft.Barcode.BarcodeType.BT_PDF417;
					break;
				case "BT_Codabar":
					barcodetype = Vintasoft.Barcode.BarcodeType.BT_Codabar;
					break;
				case "BT_UPCE":
					barcodetype = Vintasoft.Barcode.BarcodeType.BT_UPCE;
					break;
				case "BT_UCC128":
					barcodetype = Vintasoft.Barcode.BarcodeType.BT_Code128;
					break;
				case "BT_Industrial25":
					barcodetype = Vintasoft.Barcode.BarcodeType.BT_Interleaved25;
					break;
				case "BT_IATA25":
					barcodetype = Vintasoft.Barcode.BarcodeType.BT_Interleaved25;
					break;
				case "BT_Matrix25":
					barcodetype = Vintasoft.Barcode.BarcodeType.BT_Matrix25;
					break;
				case "BT_PostNet":
					barcodetype = Vintasoft.Barcode.BarcodeType.BT_PostNet;
					break;
				case "BT_Patch":
					barcodetype = Vintasoft.Barcode.BarcodeType.BT_Patch;
					break;
				case "BT_Aztec":
					barcodetype = Vintasoft.Barcode.BarcodeType.BT_Aztec;
					break;

			}

			// Only BT_Autodetect with the separation flag removes the three two-dimensional types;
			// BT_Unknown keeps every type.
			if (bcrtype == "BT_Autodetect")
			{
				if (useForSeparation)
				{
					barcodetype = barcodetype
						& ~Vintasoft.Barcode.BarcodeType.BT_MaxiCode
						& ~Vintasoft.Barcode.BarcodeType.BT_DataMatrix
						& ~Vintasoft.Barcode.BarcodeType.BT_QR;
				}
			}

			return barcodetype;
		}

		/// <summary>
		/// Turns an engine return code into an exception; success, and codes the engine classes as
		/// no problem or only a warning, return without throwing.
		/// </summary>
		public static void CheckErrorThrowException(String callingFunction, RECERR rc)
		{
			String name;
			String description;
			String e;
			int lastErrorCode = 0;
			String UIText = "";

			if (rc == RECERR.RECERR_OK)
			{
				return;
			}

			RETCODEINFO ret = RecAPI.kRecGetErrorInfo(rc, out name);
			if (ret == RETCODEINFO.RETCODE_NO_PROBLEM || ret == RETCODEINFO.RETCODE_WARNING)
			{
				return;
			}

			ret = RecAPI.kRecGetErrorInfo(rc, out name);
			ret = RecAPI.kRecGetLastError(out lastErrorCode, out description);
			ret = RecAPI.kRecGetErrorUIText(rc, lastErrorCode, description, out UIText);
			// The message carries the calling step, the code in hex, its engine name and the
			// engine's user-facing text, so logs show which engine call failed.
			e = String.Format("Calling function: {0}, Error: 0x{1:X}: {2}: {3}", callingFunction, rc, name, UIText);

			throw new Exception(e);
		}

		/// <summary>
		/// The pattern shared by the ocr* methods: store the options, clear the previous error, run
		/// the worker call while flagged busy, then rethrow any error the worker stored before
		/// reading its result.
		/// </summary>
		public String ocrImage(String inputfilename, String outputfilename, Guid fileid, String archivePath, String ocrLanguagConfigOption)
		{
			ocrLanguages = ocrLanguagConfigOption;
			currentException = null;
			isBusy = true;
			Recognize(inputfilename, outputfilename, fileid, archivePath);
			isBusy = false;
			checkCurrentException();
			return outputfilename;
		}

		public String ocrFullPage(String filepath, String ocrLanguagConfigOption)
		{
			ocrLanguages = ocrLanguagConfigOption;
			currentException = null;
			isBusy = true;
			FullPageRecognize(filepath);
			isBusy = false;
			checkCurrentException();
			return FormatString(zoneRecognizedText);
		}

		public String ocrZone(String filepath, int left, int top, int right, int bottom, String ocrLanguagConfigOption, int ocrOrientation)
		{
			orientation = ocrOrientation;
			ocrLanguages = ocrLanguagConfigOption;
			currentException = null;
			isBusy = true;
			ZoneRecognize(filepath, left, top, right, bottom);
			isBusy = false;
			checkCurrentException();
			return FormatString(zoneRecognizedText);
		}

		public String ocrMICRZone(String MICRType, String filepath, int left, int top, int right, int bottom,int ocrOrientation)
		{
			orientation = ocrOrientation;
			currentException = null;
			isBusy = true;
			MICRZoneRecognize(null, filepath, left, top, right, bottom);
			isBusy = false;
			checkCurrentException();
			return RemoveNonASCII(MICRzoneRecognizedText);
		}

		public String ocrMICRFullPage(string MICRType, string filepath)
		{
			currentException = null;
			isBusy = true;
			MICRRecognize(MICRType, filepath);
			isBusy = false;
			checkCurrentException();
			return RemoveNonASCII(MICRRecognizedText);
		}

		/// <summary>
		/// The rectangle and file go to the worker; the orientation stored here is not read by the
		/// barcode path.
		/// </summary>
		public String ocrBarcodeZone(string barcodeType, string filepath, int left, int top, int right, int bottom, int ocrOrientation)
		{
			barcodezoneRecognizedText = "";
			orientation = ocrOrientation;
			currentException = null;
			isBusy = true;
			BarcodeZoneRecognize(barcodetype, filepath, left, top, right, bottom);
			isBusy = false;
			checkCurrentException();
			return RemoveNonASCII(barcodezoneRecognizedText);
		}

		public String ocrBarcodeFullPage(string barcodeType, string filepath)
		{
			barcodeRecognizedText = "";
			currentException = null;
			isBusy = true;
			BarcodeRecognize(barcodeType, filepath);
			isBusy = false;
			checkCurrentException();
			return RemoveNonASCII(barcodeRecognizedText);
		}

		/// <summary>
		/// Logs and rethrows the exception the worker stored, so worker failures reach the ocr*
		/// caller on its own thread.
		/// </summary>
		void checkCurrentException()
		{
			if (currentException != null)
			{
				LogManager.LogError(currentException);
				throw currentException;
			}
		}
	}
}
