<%@ Application Inherits="eyeofdroneService.WebApiApplication" Language="C#" %>
