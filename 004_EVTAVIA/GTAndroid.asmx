<%@ WebService Language="C#" CodeBehind="GTAndroid.asmx.cs" Class="EVTAVIA.AndroidWebSevice" %>
