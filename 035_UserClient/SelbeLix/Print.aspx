<%@ Page Language="C#" AutoEventWireup="true" Inherits="SelbeLix.Print" %>
