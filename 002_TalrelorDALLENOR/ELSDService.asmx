<%@ WebService Language="C#" Class="Talrelor.DALLENOR.ELSDService, Talrelor.DALLENOR.ELSDService" %>
