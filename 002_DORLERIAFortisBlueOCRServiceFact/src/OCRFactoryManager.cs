/*
 * Hands OCR, MICR and barcode requests to one of five WCF OCR service clients, chosen round-robin.
 * GetAvailableOcrService walks a shared static list of clients under a type-wide lock, asks each
 * client whether its engine is busy, marks the first idle one busy and returns it. A client that
 * throws is replaced with a fresh instance of the same class. Each public Ocr* method fills a
 * request contract, sends it to the chosen client, and turns any result code other than "0" into
 * an OCRException.
 */
using System;
using System.Collections;
using System.ServiceModel;
using DORLERIA.Fortis;

using DORLERIA.Fortis.Server.ResourceMgr;
using DORLERIA.Fortis.Server;
using DORLERIA.FortisBlue.Server.OCR;
using DORLERIA.FortisBlue.Server.OCRDataContracts;

namespace DORLERIA.FortisBlue.OCRServiceFactory
{
  public class OCRFactoryManager
  {
    /// <summary>
    /// Shared by all callers; the clients are held in the order ServiceReference1 to 5, so index 0
    /// is the first reference.
    /// </summary>
    static readonly ArrayList ocrServices = new ArrayList();
    /// <summary>
    /// Position of the next client to probe. It persists between calls, so each search starts where
    /// the last one stopped, and it is changed only inside the lock blocks in
    /// GetAvailableOcrService.
    /// </summary>
    static int serviceIndex = 0;
    /// <summary>
    /// Wrap point for serviceIndex; it matches the five clients the constructor adds.
    /// </summary>
    static int serviceCount = 5;

    /// <summary>
    /// Fills the static list, so the list stays empty until a constructor runs; GetInstance runs it
    /// when the static singleton field is initialized.
    /// </summary>
    public OCRFactoryManager()
    {
      ocrServices.Add(new ServiceReference1.Service1Client());
      ocrServices.Add(new ServiceReference2.Service1Client());
      ocrServices.Add(new ServiceReference3.Service1Client());
      ocrServices.Add(new ServiceReference4.Service1Client());
      ocrServices.Add(new ServiceReference5.Service1Client());
    }

    /// <summary>
    /// Static initializers run in textual order, so ocrServices above already exists when
    /// GetInstance builds the instance here and the constructor adds to it.
    /// </summary>
    public static OCRFactoryManager ocrServiceFactory = OCRFactoryManager.GetInstance();

    public static OCRFactoryManager GetInstance()
    {
      if (ocrServiceFactory == null)
        ocrServiceFactory = new OCRFactoryManager();
      return ocrServiceFactory;
    }

    public static IOCRService GetAvailableOcrService()
    {
      // Counts failed probes across all clients: busy, a non-"0" result code, or an exception.
      int searches = 0;

      LicenseManager.HasOCR();
      bool done = false;

      while (!done)
      {
        // Locking on the type object keeps concurrent callers from probing or replacing the same
        // client at once.
        lock (typeof(OCRFactoryManager))
        {
          IsOcrEngineBusyRequest isOcrEngineBusyRequest = new IsOcrEngineBusyRequest();
          IsOcrEngineBusyRespose isOcrEngineBusyRespose = new IsOcrEngineBusyRespose();
          // Captured before the remote call so the catch block can build a replacement of the same
          // client class.
          Type type = ocrServices[serviceIndex].GetType();

          try
          {
            //check current
            IOCRService currentService = (IOCRService)ocrServices[serviceIndex];
            
            // A remote call; a faulted channel or an unreachable endpoint throws and lands in the
            // catch below.
            isOcrEngineBusyRespose = currentService.IsOcrEngineBusy(isOcrEngineBusyRequest);

            //if busy get next
            if (isOcrEngineBusyRespose.ResultInfo.ResultCode == "0" && !isOcrEngineBusyRespose.IsOcrEngineBusy)
            {
              // Marks the service busy before handing it out, so another caller's probe sees it as
              // taken.
              SetBusyRequest request = new SetBusyRequest();
              request.SetBusy = true;
              currentService.SetBusy(request);
              // Moving past the chosen client makes the next search start at its neighbour; for
              // example, picking index 4 wraps serviceIndex to 0.
              serviceIndex++;
              if (serviceIndex == serviceCount)
              {
                serviceIndex = 0;
              }

              done = true;
              return currentService;
            }
          }
          catch
          {
            try
            {
              // Rebuilds the failed client with its parameterless constructor and opens it. If
              // that also fails, the error is swallowed and the search moves on.
              ocrServices[serviceIndex] = Activator.CreateInstance(type);
              ICommunicationObject ipc = (ICommunicationObject)ocrServices[serviceIndex];
              ipc.Open();
            }
            catch
            {
            }
          }
        }

        searches++;
        // With five clients, 2001 failed probes means about 400 passes over the whole list before
        // giving up.
        if (searches > 2000)
        {
          throw new OALException("Unable to contact an active OCR service.");
        }

        // Reached when the client was busy, returned a non-"0" code, or threw; the next loop pass
        // probes the following client.
        lock (typeof(OCRFactoryManager))
        {
          serviceIndex++;
          if (serviceIndex == serviceCount)
          {
            serviceIndex = 0;
          }
        }
      }

      return null;
    }


    public static string OcrFullPage(string filePath)
    {
      OcrFullPageRequest request = new OcrFullPageRequest();
      OcrFullPageRespose response = new OcrFullPageRespose();

      request.FilePath = filePath;
      // Full-page, zone and image requests carry the configured language; the MICR and barcode
      // requests below do not set one.
      request.OcrLanguages = getOcrLanguages();

      response = GetAvailableOcrService().OcrFullPage(request);
      // "0" is the success code; any other code becomes an OCRException carrying the message, the
      // detail as its inner exception, and the code.
      if (response.ResultInfo.ResultCode == "0")
        return response.Text;

      throw new OCRException(response.ResultInfo.ResultMessage, new Exception(response.ResultInfo.ResultDetail), response.ResultInfo.ResultCode);
    }

    public static string OcrZone(string filePath, int left, int top, int right, int bottom, int orientation)
    {
      OcrZoneRequest request = new OcrZoneRequest();
      OcrZoneRespose response = new OcrZoneRespose();

      request.FilePath = filePath;
      request.Left = left;
      request.Top = top;
      request.Right = right;
      request.Bottom = bottom;
      request.OcrLanguages = getOcrLanguages();
      request.Orientation = orientation;

      response = GetAvailableOcrService().OcrZone(request);
      if (response.ResultInfo.ResultCode == "0")
        return response.Text;

      throw new OCRException(response.ResultInfo.ResultMessage, new Exception(response.ResultInfo.ResultDetail), response.ResultInfo.ResultCode);
    }

    public static string OcrImage(string inputfilename, string outputfilename, Guid fileid, string archivePath)
    {
      OcrImageRequest request = new OcrImageRequest();
      OcrImageRespose response = new OcrImageRespose();

      request.InputFilePath = inputfilename;
      request.OutputFilePath = outputfilename;
      request.FileId = fileid;
      request.ArchivePath = archivePath;
      request.OcrLanguages = getOcrLanguages();
      
      response = GetAvailableOcrService().OcrImage(request);
      if (response.ResultInfo.ResultCode == "0")
        return response.Text;

      throw new OCRException(response.ResultInfo.ResultMessage, new Exception(response.ResultInfo.ResultDetail), response.ResultInfo.ResultCode);
    }

    public static string OcrMICRZone(string MICRType, string filepath, int left, int top, int right, int bottom, int orientation)
    {
      OcrMICRZoneRequest request = new OcrMICRZoneRequest();
      OcrMICRZoneRespose response = new OcrMICRZoneRespose();

      request.MICRType = MICRType;
      request.FilePath = filepath;
      request.Left = left;
      request.Top = top;
      request.Right = right;
      request.Bottom = bottom;
      request.Orientation = orientation;

      response = GetAvailableOcrService().OcrMICRZone(request);
      if (response.ResultInfo.ResultCode == "0")
        return response.Text;

      throw new OCRException(response.ResultInfo.ResultMessage, new Exception(response.ResultInfo.ResultDetail), response.ResultInfo.ResultCode);
    }

    public static string OcrMICRFullPage(string MICRType, string filepath)
    {
      OcrMICRFullPageRequest request = new OcrMICRFullPageRequest();
      OcrMICRFullPageRespose response = new OcrMICRFullPageRespose();

      request.MICRType = MICRType;
      request.FilePath = filepath;

      response = GetAvailableOcrService().OcrMICRFullPage(request);
      if (response.ResultInfo.ResultCode == "0")
        return response.Text;

      throw new OCRException(response.ResultInfo.ResultMessage, new Exception(response.ResultInfo.ResultDetail), response.ResultInfo.ResultCode);
    }



    public static string OcrBarcodeZone(string barcodeType, string filepath, int left, int top, int right, int bottom, int orientation)
    {
      OcrBarcodeZoneRequest request = new OcrBarcodeZoneRequest();
      OcrBarcodeZoneRespose response = new OcrBarcodeZoneRespose();

      request.BarcodeType = barcodeType;
      request.FilePath = filepath;
      request.Left = left;
      request.Top = top;
      request.Right = right;
      request.Bottom = bottom;
      request.Orientation = orientation;

      response = GetAvailableOcrService().OcrBarcodeZone(request);
      if (response.ResultInfo.ResultCode == "0")
      {
        // Trim strips asterisks only at both ends, so "*AB12*" becomes "AB12".
        return response.Text.Trim('*');
      }
      throw new OCRException(response.ResultInfo.ResultMessage, new Exception(response.ResultInfo.ResultDetail), response.ResultInfo.ResultCode);
    }

    public static string OcrBarcodeFullPage(string barcodeType, string filepath)
    {
      OcrBarcodeFullPageRequest request = new OcrBarcodeFullPageRequest();
      OcrBarcodeFullPageRespose response = new OcrBarcodeFullPageRespose();

      request.BarcodeType = barcodeType;
      request.FilePath = filepath;

      response = GetAvailableOcrService().OcrBarcodeFullPage(request);
      if (response.ResultInfo.ResultCode == "0")
      {
        return response.Text.Trim('*');
      }
      throw new OCRException(response.ResultInfo.ResultMessage, new Exception(response.ResultInfo.ResultDetail), response.ResultInfo.ResultCode);
    }


    private static string getOcrLanguages()
    {
      // This default survives a failed config read, because the assignment below only happens once
      // the lookup and ToString succeed.
      string returnString = "English";
      try
      {
        returnString = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_OCR_SERVICE, FortisConstants.CONFIG_KEY_OCR_LANGUAGE).ToString();
        if (returnString == null || returnString == "")
          returnString = "English";

        return returnString;
      }
      catch (Exception e)
      {
        // The failure is logged but not rethrown, so the OCR call goes on with English.
        LogManager.LogError(new OALException(ResourceMgr.GetInstance().GetText("CouldNotRetrieveOCRLanguages"), e));
        return returnString;
      }
    }
  }
}
