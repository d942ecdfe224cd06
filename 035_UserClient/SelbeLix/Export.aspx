<%@ Page Language="C#" AutoEventWireup="true" Inherits="SelbeLix.Export" %>
