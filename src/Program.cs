using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Razor.Hosting;
using Microsoft.Extensions.DependencyInjection;

[assembly: RazorCompiledItem(typeof(AspNetCoreGeneratedDocument.Components_RegistrationReservationSharedComponents_ServicesSelector_Default), "mvc.1.0.view", "/Components/RegistrationReservationSharedComponents/ServicesSelector/Default.cshtml")]

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddStandIns();
builder.Services.AddRazorPages().AddViewLocalization();

var app = builder.Build();
app.UseAuthentication();
app.UseAuthorization();
app.MapRazorPages();
app.Run();
