using Melteria.Ris.Data;
using Melteria.Ris.Reservation;
using Melteria.Ris.Services;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Razor.Hosting;
using Microsoft.Extensions.DependencyInjection;

[assembly: RazorCompiledItem(typeof(AspNetCoreGeneratedDocument.Components_RegistrationReservationSharedComponents_ServicesSelector_Default), "mvc.1.0.view", "/Components/RegistrationReservationSharedComponents/ServicesSelector/Default.cshtml")]

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddStandIns();
builder.Services.AddRazorPages().AddViewLocalization();
builder.Services.AddSingleton<RisDataStore>();
builder.Services.AddTransient<IReservationAppService, ReservationAppService>();
builder.Services.AddTransient<IServiceRepository, ServiceRepository>();

var app = builder.Build();
app.UseAuthentication();
app.UseAuthorization();
app.MapRazorPages();
app.Run();
