/*
 * Composes the web application. It registers Razor Pages with view localization, one RisDataStore
 * and the app services over it. Requests then pass through authentication and authorization before
 * reaching the page endpoints.
 */
using Melteria.Ris.Data;
using Melteria.Ris.DoseUnit;
using Melteria.Ris.Order;
using Melteria.Ris.OrderService;
using Melteria.Ris.PatientDoseBalance;
using Melteria.Ris.Reservation;
using Melteria.Ris.Services;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Razor.Hosting;
using Microsoft.Extensions.DependencyInjection;

[assembly: RazorCompiledItem(typeof(AspNetCoreGeneratedDocument.Components_RegistrationReservationSharedComponents_ServicesSelector_Default), "mvc.1.0.view", "/Components/RegistrationReservationSharedComponents/ServicesSelector/Default.cshtml")]

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddStandIns();
builder.Services.AddRazorPages().AddViewLocalization();
// One store for the whole process. Every transient service, created anew on each resolve, receives
// this same instance, so they all see the same data.
builder.Services.AddSingleton<RisDataStore>();
builder.Services.AddTransient<IReservationAppService, ReservationAppService>();
builder.Services.AddTransient<IServiceRepository, ServiceRepository>();
builder.Services.AddTransient<IOrderAppService, OrderAppService>();
builder.Services.AddTransient<IOrderRefundAppService, OrderRefundAppService>();
builder.Services.AddTransient<IOrderServiceAppService, OrderServiceAppService>();
builder.Services.AddTransient<IPatientDoseBalanceAppService, PatientDoseBalanceAppService>();
builder.Services.AddTransient<IDoseUnitAppService, DoseUnitAppService>();

var app = builder.Build();
// Authentication runs first so the user is known when authorization checks policies.
app.UseAuthentication();
app.UseAuthorization();
app.MapRazorPages();
app.Run();
