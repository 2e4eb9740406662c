<%@ WebService Language="C#" CodeBehind="AndroidWebSevice.asmx.cs" Class="EVTAVIA.AndroidWebSevice" %>
