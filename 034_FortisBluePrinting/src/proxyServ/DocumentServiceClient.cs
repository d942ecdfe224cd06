/*
 * Generated client for the document service; its channel methods forward each call by operation
 * name to the ClientBase invoke machinery.
 */
namespace FortisBluePrinting.proxyServ {
    
    
    /// <summary>
    /// A client implementation of the service.
    /// </summary>
    public partial class DocumentServiceClient : System.ServiceModel.ClientBase<IDocumentService>, IDocumentService {
        partial class DocumentServiceClientChannel : System.ServiceModel.ClientBase<IDocumentService>.ChannelBase<IDocumentService>, IDocumentService {
            public System.IAsyncResult BeginTypesGetViewableListJSON(TypesGetListRequest request, System.AsyncCallback callback, object asyncState) {
                // The request is packed as the single argument of the TypesGetViewableListJSON
                // operation and handed to BeginInvoke with the caller's callback and state.
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("TypesGetViewableListJSON", _args, callback, asyncState);
                return _result;
            }
            
            public TypesGetListResponse EndTypesGetViewableListJSON(System.IAsyncResult result) {
                object[] _args = new object[0];
                // EndInvoke needs the same operation name, and the untyped result is cast to
                // TypesGetListResponse.
                TypesGetListResponse _result = ((TypesGetListResponse)(base.EndInvoke("TypesGetViewableListJSON", _args, result)));
                return _result;
            }
        }
    }
}
