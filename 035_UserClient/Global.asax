<%@ Application Language="C#" Inherits="SelbeLix.Global" %>
