<%@ Page Language="C#" AutoEventWireup="true" Inherits="AdminClient.Export" %>
