/*
 * Renders the services selector view component as HTML. It first emits a deferred ABP script tag
 * for the component's index.js. Next comes an inline script that turns five model values into the
 * global object window.servicesSelectorConfig. The rest is static markup for an Alpine.js
 * component (x-data, x-init, $store) whose add/edit form and service cards bind to
 * $store.servicesSelectorStore. The config script is written before the root div, whose x-init
 * reads servicesSelectorConfig. Both tag elements share one scope manager and one runner, and each
 * Begin call must be matched by an End before the next Begin.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using global::System.Linq;
    using global::Microsoft.Extensions.Localization;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Razor.Hosting;
    using global::Microsoft.AspNetCore.Mvc.ModelBinding;
    using global::Microsoft.AspNetCore.Mvc.RazorPages;
    using global::System.Threading.Tasks;
    /// <summary>
    /// Each checksum attribute pairs a hash algorithm name and a hash with one source path: one for
    /// this view and one for the shared _ViewImports file whose directives it inherits.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"acdabf63331d11a1113f980b93d2015ae92163ff902e09ee6569ed949ebe079c", @"/Components/RegistrationReservationSharedComponents/ServicesSelector/Default.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"5d135f96dd2712535fbfe34b5bf4406ca1a252c813aa73b9f57bb99a8a110ecd", @"/Components/_ViewImports.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Components/RegistrationReservationSharedComponents/ServicesSelector/Default.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Components_RegistrationReservationSharedComponents_ServicesSelector_Default : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Melteria.Ris.Web.Components.RegistrationReservationSharedComponents.ServicesSelector.ServicesSelectorViewComponentModel>
    {
        #line hidden
        /// <summary>
        /// Holds the context of the tag element now being rendered; every Begin and End on the
        /// scope manager replaces it, so it is only valid between those two calls.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        /// <summary>
        /// One runner instance executes the tag helpers of both tag elements in turn; it keeps no
        /// per-element state, which is why sharing it is fine.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        private string __tagHelperStringValueBuffer;
        /// <summary>
        /// Backing field for the lazily built scope manager; null until first read.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        /// <summary>
        /// Built on first use with the page's start/end writing-scope callbacks, so a tag element's
        /// child content is captured into a buffer instead of going straight to the response.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                // Only the first access constructs the manager; later accesses reuse it, so nested
                // Begin/End calls all work on the same scope stack.
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        /// <summary>
        /// Created fresh through CreateTagHelper on each render, then configured with Src and Defer
        /// before it runs.
        /// </summary>
        private global::Volo.Abp.AspNetCore.Mvc.UI.Bundling.TagHelpers.AbpScriptTagHelper __Volo_Abp_AspNetCore_Mvc_UI_Bundling_TagHelpers_AbpScriptTagHelper;
        /// <summary>
        /// Attached to the inline config script element only; it is created and added to that
        /// element's context just before the runner executes.
        /// </summary>
        private global::Volo.Abp.AspNetCore.Mvc.UI.Bundling.TagHelpers.ScriptNonceTagHelper __Volo_Abp_AspNetCore_Mvc_UI_Bundling_TagHelpers_ScriptNonceTagHelper;
        /// <summary>
        /// Static and read-only, so one attribute object serves every render; its value is both
        /// assigned to the helper's Src and re-added to the context, and DoubleQuotes controls how
        /// it is quoted if written out.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("src", "/components/melteria.ris/RegistrationReservationSharedComponents/ServicesSelector/index.js", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole view in document order: the script tag, the config script, the
        /// stylesheet link, and the component markup. Every Write and WriteLiteral appends directly
        /// after the previous one.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // Opens a self-closing abp-script element; its child-content delegate is empty because
            // a self-closing tag has no body. The string argument only identifies this element's
            // scope.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("abp-script", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "acdabf63331d11a1113f980b93d2015ae92163ff902e09ee6569ed949ebe079c4863", async() => {
            }
            );
            // The helper is registered with the context right after creation, so the runner will
            // invoke it for this element.
            __Volo_Abp_AspNetCore_Mvc_UI_Bundling_TagHelpers_AbpScriptTagHelper = CreateTagHelper<global::Volo.Abp.AspNetCore.Mvc.UI.Bundling.TagHelpers.AbpScriptTagHelper>();
            __tagHelperExecutionContext.Add(__Volo_Abp_AspNetCore_Mvc_UI_Bundling_TagHelpers_AbpScriptTagHelper);
            __Volo_Abp_AspNetCore_Mvc_UI_Bundling_TagHelpers_AbpScriptTagHelper.Src = (string)__tagHelperAttribute_0.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
            // Defer is set on the helper and then recorded with the Minimized style, which writes
            // the attribute as a bare "defer" without a value.
            __Volo_Abp_AspNetCore_Mvc_UI_Bundling_TagHelpers_AbpScriptTagHelper.Defer = true;
            __tagHelperExecutionContext.AddTagHelperAttribute("defer", __Volo_Abp_AspNetCore_Mvc_UI_Bundling_TagHelpers_AbpScriptTagHelper.Defer, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.Minimized);
            // Runs every helper added to this context; they may rewrite the tag name, attributes
            // or content of the output.
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            // If no helper replaced the content, the child-content delegate runs to fill it; here
            // that delegate writes nothing.
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            // Writes the finished element into the page, after all helpers have run and the
            // content is settled.
            Write(__tagHelperExecutionContext.Output);
            // Closes the scope opened by Begin and restores the enclosing context, which must
            // happen before the next element's Begin.
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("\n");
            // The body delegate of this script element writes a JavaScript object literal assigned
            // to window.servicesSelectorConfig; it runs only if the runner leaves the content
            // unmodified.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("script", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "acdabf63331d11a1113f980b93d2015ae92163ff902e09ee6569ed949ebe079c6362", async() => {
                WriteLiteral("\n    window.servicesSelectorConfig = {\n        defaultRoomId: ");
#nullable restore
                // Json.Serialize turns each value into JSON text, so it lands in the script as a
                // valid literal; for example, a null DefaultRoomId is written as null and a string
                // is written quoted and escaped.
                Write(Json.Serialize(Model.DefaultRoomId));

#line default
#line hidden
#nullable disable
                WriteLiteral(",\n        defaultRoomName: ");
#nullable restore
                // Takes the Text of the first RoomsList item marked Selected. If no item is
                // selected, or the list is empty, it falls back to "". For example, items {"CT",
                // false} and {"MRI", true} give "MRI". A null RoomsList would throw here.
                Write(Json.Serialize(Model.RoomsList.FirstOrDefault(s => s.Selected)?.Text ?? string .Empty));

#line default
#line hidden
#nullable disable
                WriteLiteral(",\n        allowOverrideServicePrice: ");
#nullable restore
                Write(Json.Serialize(Model.AllowOverrideServicePrice));

#line default
#line hidden
#nullable disable
                WriteLiteral(",\n        allowOverridePatientPercentage: ");
#nullable restore
                Write(Json.Serialize(Model.AllowOverridePatientPercentage));

#line default
#line hidden
#nullable disable
                WriteLiteral(",\n        maxPatientPercentage: ");
#nullable restore
                Write(Json.Serialize(Model.MaxPatientPercentage));

#line default
#line hidden
#nullable disable
                // Closes the object literal; the comma after the last property is allowed in
                // JavaScript object literals.
                WriteLiteral(",\n    };\n");
            }
            );
            // The nonce helper is added after Begin and before RunAsync, because helpers added
            // after the run would not take part in rendering this element.
            __Volo_Abp_AspNetCore_Mvc_UI_Bundling_TagHelpers_ScriptNonceTagHelper = CreateTagHelper<global::Volo.Abp.AspNetCore.Mvc.UI.Bundling.TagHelpers.ScriptNonceTagHelper>();
            __tagHelperExecutionContext.Add(__Volo_Abp_AspNetCore_Mvc_UI_Bundling_TagHelpers_ScriptNonceTagHelper);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            // The x-init expression passes the five config properties to initComponent by
            // position: defaultRoomId, defaultRoomName, allowOverrideServicePrice,
            // allowOverridePatientPercentage, maxPatientPercentage. Reordering them here changes
            // what each parameter receives. The config object exists before this runs because the
            // inline script executes as soon as it is parsed.
            WriteLiteral("\n<link rel=\"stylesheet\" type=\"text/css\"\n      href=\"/Components/RegistrationReservationSharedComponents/ServicesSelector/Default.css\">\n<div class=\"card mb-1\" x-data=\"servicesSelectorComponent\"\n     x-init=\"async () => { await initComponent(servicesSelectorConfig.defaultRoomId, servicesSelectorConfig.defaultRoomName, servicesSelectorConfig.allowOverrideServicePrice, servicesSelectorConfig.allowOverridePatientPercentage, servicesSelectorConfig.maxPatientPercentage) }\">\n    <div class=\"card-header header-elements my-1 py-1\">\n        <h6>\n            <i class=\"fa-solid fa-x-ray\"></i> ");
#nullable restore
            // L returns the localized string for the key, and Write HTML-encodes it; if the
            // resource has no entry, IStringLocalizer yields the key name itself.
            Write(L["Reservation:Create:ServiceInfo"]);

#line default
#line hidden
#nullable disable
            // Clicking opens or closes the form and then resets the current service, so the form
            // opens blank rather than showing the last edited service.
            WriteLiteral("\n        </h6>\n        <div class=\"card-header-elements ms-auto\">\n            <button class=\"btn btn-sm btn-primary\" x-on:click.prevent=\"toggleServiceForm(); resetCurrentService()\">\n                ");
#nullable restore
            Write(L["Reservation:Create:AddServiceData"]);

#line default
#line hidden
#nullable disable
            // The button id and the downloadAllPdf handler are the only link between this button
            // and the script; the click has no prevent modifier, unlike the add button.
            WriteLiteral("\n            </button>\n            <button type=\"button\" class=\"btn btn-outline-primary btn-sm\" id=\"downloadQuestionerBtn\"\n                    x-on:click=\"downloadAllPdf()\">\n                ");
#nullable restore
            Write(L["DownloadQuestionnaire"]);

#line default
#line hidden
#nullable disable
            // Save is disabled only when all of these hold: acknowledgement is required, a current
            // service exists, it has a preparation or warning text, and it is not yet
            // acknowledged. For example, a service with a warning and preparationAcknowledged
            // false stays unsavable until the checkbox is ticked. This WriteLiteral call and the
            // next one are written back to back, so the expression split across them forms one
            // attribute.
            WriteLiteral("\n            </button>\n        </div>\n    </div>\n    <hr class=\"p-1 m-1\"/>\n    <div class=\"card-body my-1 py-1\">\n        <!-- Service Form -->\n        <div class=\"service-form mb-1 pt-1\" :class=\"{ 'show': showServiceForm }\">\n            <div class=\"card border\" style=\"max-height: 800px;min-height: 500px; overflow: visible;\">\n                <div class=\"card-header d-flex justify-content-between align-items-center my-1 py-1\">\n                    <h6 class=\"mb-0\" x-text=\"editingService ? 'Edit Service' : 'Add New Service'\"></h6>\n                    <div class=\"d-flex justify-content-end gap-2\">\n                        <button type=\"button\" class=\"btn btn-secondary\" x-on:click=\"toggleServiceForm()\">\n                            Cancel\n                        </button>\n                        <button type=\"button\" class=\"btn btn-primary\" x-on:click=\"saveService();\"\n                                :disabled=\"mustAcknowledgePreparations && $store.servicesSelectorStore.");
            WriteLiteral("currentService && ($store.servicesSelectorStore.currentService.preparation || $store.servicesSelectorStore.currentService.warning) && !$store.servicesSelectorStore.currentService.preparationAcknowledged\">\n                            Save Service\n                        </button>\n                    </div>\n                </div>\n                <div class=\"card-body\" style=\"max-height: 800px; overflow: visible;\">\n                    <div class=\"row g-1\">\n                        <div class=\"col-md-2\">\n                            <div class=\"form-group\" x-data=\"roomSelectHandler\">\n                                <label for=\"roomId\"\n                                       class=\"required-label form-label\">");
#nullable restore
            // Label text comes from the localizer, while the surrounding required-label class and
            // for="roomId" come from the literal markup.
            Write(L["Reservation:Create:Room"]);

#line default
#line hidden
#nullable disable
            WriteLiteral("</label>\n                                ");
#nullable restore
            // DropDownList builds the options from RoomsList, including which one is selected. The
            // underscore in x_model becomes a hyphen in the HTML attribute name, giving x-model
            // bound to the store's currentService.roomId.
            Write(Html.DropDownList("room", Model.RoomsList, new { @class = "form-control select-two", id = "roomId", x_model = "$store.servicesSelectorStore.currentService.roomId", required = "required" }));

#line default
#line hidden
#nullable disable
            // The validation span starts empty; nothing in this view fills it.
            WriteLiteral("\n                                <span class=\"field-validation-error\" style=\"color:red\"></span>\n                            </div>\n                        </div>\n                        <div class=\"col-md-2\">\n                            <div class=\"form-group\" x-data=\"providerSelectHandler\">\n                                <label for=\"providerId\"\n                                       class=\"required-label form-label\">");
#nullable restore
            Write(L["Reservation:Create:Provider"]);

#line default
#line hidden
#nullable disable
            WriteLiteral("</label>\n                                ");
#nullable restore
            // Same pattern as the room list, but the select also carries the provider class and
            // binds providerId; it lives inside the providerSelectHandler scope.
            Write(Html.DropDownList("provider", Model.ProvidersList, new { @class = "form-control select-two provider", id = "providerId", x_model = "$store.servicesSelectorStore.currentService.providerId", required = "required" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\n                            </div>\n                        </div>\n                        <div class=\"col-md-2\">\n                            <div class=\"form-group\" x-data=\"coveragePlanSelectHandler\">\n                                <label for=\"planId\"\n                                       class=\"required-label form-label\">");
#nullable restore
            Write(L["Reservation:Create:Plan"]);

#line default
#line hidden
#nullable disable
            // The plan and service selects are written as literal markup with no options, and the
            // service select starts disabled. These two elements are the only inputs in the form
            // written without the helper.
            WriteLiteral("</label>\n                                <select class=\"form-control single-select-two\" id=\"planId\"\n                                        x_model=\"$store.servicesSelectorStore.currentService.coveragePlanId\"\n                                        required></select>\n                            </div>\n                        </div>\n                        <div class=\"col-md-2\">\n                            <div class=\"form-group\" x-data=\"serviceSelectHandler\">\n                                <label for=\"serviceId\"\n                                       class=\"required-label form-label\">");
#nullable restore
            Write(L["Reservation:Create:Service"]);

#line default
#line hidden
#nullable disable
            // The service select carries no x-model, so its value reaches the store only through
            // whatever serviceSelectHandler does.
            WriteLiteral("</label>\n                                <select class=\"form-control single-select-two\" id=\"serviceId\" disabled\n                                        required></select>\n                            </div>\n                        </div>\n                        <div class=\"col-md-1\">\n                            <div class=\"form-group\">\n                                <label for=\"patientPercentage\" class=\"form-label\">");
#nullable restore
            Write(L["PatientPercentage"]);

#line default
#line hidden
#nullable disable
            // The patient percentage and the price fields after it are readonly and min="0"; they
            // display store values rather than collect input.
            WriteLiteral("</label>\n                                <input type=\"number\" class=\"form-control text-end patientPrice\" id=\"patientPercentage\"\n                                       min=\"0\" readonly\n                                       x-model=\"$store.servicesSelectorStore.currentService.patientPercentage\">\n                            </div>\n                        </div>\n                        <div class=\"col-md-1\">\n                            <div class=\"form-group\">\n                                <label for=\"patientPrice\" class=\"form-label\">");
#nullable restore
            Write(L["PatientPrice"]);

#line default
#line hidden
#nullable disable
            WriteLiteral("</label>\n                                <input type=\"number\" class=\"form-control text-end patientPrice\" id=\"patientPrice\"\n                                       min=\"0\" readonly\n                                       x-model=\"$store.servicesSelectorStore.currentService.patientPrice\">\n                            </div>\n                        </div>\n                        <div class=\"col-md-1\">\n                            <div class=\"form-group\">\n                                <label for=\"providerPrice\" class=\"form-label\">");
#nullable restore
            Write(L["ProviderPrice"]);

#line default
#line hidden
#nullable disable
            // The field labelled ProviderPrice is bound to the store's insurancePrice, the same
            // property the service cards show as Insurance Price.
            WriteLiteral("</label>\n                                <input type=\"number\" class=\"form-control text-end providerPrice\" id=\"providerPrice\"\n                                       min=\"0\" readonly\n                                       x-model=\"$store.servicesSelectorStore.currentService.insurancePrice\">\n                            </div>\n                        </div>\n                        <div class=\"col-md-1\">\n                            <div class=\"form-group\">\n                                <label for=\"totalPrice\" class=\"form-label\">");
#nullable restore
            Write(L["TotalPrice"]);

#line default
#line hidden
#nullable disable
            // The total field shows the store's netTotal and, like the price fields, cannot be
            // edited by the user.
            WriteLiteral("</label>\n                                <input type=\"number\" class=\"form-control text-end providerPrice\" id=\"totalPrice\" min=\"0\"\n                                       readonly x-model=\"$store.servicesSelectorStore.currentService.netTotal\">\n                            </div>\n                        </div>\n                    </div>\n                    <div class=\"row g-1\">\n                        <div class=\"col-md-3\">\n                            <div class=\"form-group\" x-data=\"performerSelectHandler\">\n                                <label for=\"performingPhysicianId\"\n                                       class=\"form-label\">");
#nullable restore
            Write(L["PerformingPhysician"]);

#line default
#line hidden
#nullable disable
            WriteLiteral("</label>\n                                ");
#nullable restore
            // Unlike the room and provider lists, the performing physician list has no required
            // attribute, so a service can be saved without one.
            Write(Html.DropDownList("performingPhysician", Model.PerformingPhysiciansList, new { @class = "form-control single-select-two", id = "performingPhysicianId", x_model = "$store.servicesSelectorStore.currentService.performingPhysicianId" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\n                            </div>\n                        </div>\n                        <div class=\"col-md-1 ms-auto\">\n                            <div class=\"form-group\">\n                                <label for=\"referenceServicePrice\"\n                                       class=\"form-label\">");
#nullable restore
            Write(L["Reservation:Create:ReferenceServicePrice"]);

#line default
#line hidden
#nullable disable
            // step="0.01" allows two decimal places in the readonly reference price; the
            // placeholder shows only while the bound value is empty.
            WriteLiteral("</label>\n                                <input type=\"number\" step=\"0.01\" class=\"form-control text-end\"\n                                       id=\"referenceServicePrice\" min=\"0\" placeholder=\"0.00\"\n                                       x-model=\"$store.servicesSelectorStore.currentService.referenceServicePrice\"\n                                       readonly>\n                            </div>\n                        </div>\n                        <div class=\"col-md-1\">\n                            <div class=\"form-group\">\n                                <label for=\"quantity\" class=\"form-label\">");
#nullable restore
            Write(L["Quantity"]);

#line default
#line hidden
#nullable disable
            // Quantity is the only editable number in the form, starting at 1 with a minimum of 1.
            // The template that follows is rendered only when a service is chosen and it has a
            // preparation text or a warning.
            WriteLiteral("</label>\n                                <input type=\"number\" class=\"form-control text-end\" id=\"quantity\" min=\"1\" value=\"1\"\n                                       x-model=\"$store.servicesSelectorStore.currentService.quantity\">\n                            </div>\n                        </div>\n                    </div>\n\n                </div>\n                <template x-if=\"$store.servicesSelectorStore.currentService.serviceId && ($store.servicesSelectorStore.currentService.preparation || $store.servicesSelectorStore.currentService.warning)\">\n                    <!-- Preparation & Warning Section -->\n                    <div class=\"row\">\n                        <div class=\"col-12\">\n                                <div class=\"alert alert-warning mb-0 mx-3\" role=\"alert\">\n                                <div class=\"row\">\n                                    <div class=\"col-11\">\n                                        <!-- Preparation -->\n                                        <div x-show=\"$store.servicesSelectorS");
            WriteLiteral("tore.currentService.preparation\">\n                                            <strong class=\"d-block mb-2\">\n                                                <i class=\"fa-solid fa-clipboard-list me-2\"></i>");
#nullable restore
            Write(L["PreparationInstructions"]);

#line default
#line hidden
#nullable disable
            // The warning block gets a top margin only when a preparation block is shown above it;
            // when the warning stands alone it has no gap.
            WriteLiteral("\n                                            </strong>\n                                            <div x-text=\"$store.servicesSelectorStore.currentService.preparation\"\n                                                 style=\"white-space: pre-wrap; line-height: 1.6; font-size: 0.9rem; color: #000;\"></div>\n                                        </div>\n                                        <!-- Warning -->\n                                        <div x-show=\"$store.servicesSelectorStore.currentService.warning\"\n                                             :class=\"$store.servicesSelectorStore.currentService.preparation ? 'mt-3' : ''\">\n                                            <strong class=\"d-block mb-2\" style=\"color: #ff9800;\">\n                                                <i class=\"fa-solid fa-triangle-exclamation me-2\"></i>");
#nullable restore
            Write(L["WarningInstructions"]);

#line default
#line hidden
#nullable disable
            // The checkbox is shown only when mustAcknowledgePreparations is set. It writes
            // preparationAcknowledged, the same flag the Save button's disabled expression checks.
            WriteLiteral("\n                                            </strong>\n                                            <div x-text=\"$store.servicesSelectorStore.currentService.warning\"\n                                                 style=\"white-space: pre-wrap; line-height: 1.6; font-size: 0.9rem; color: #ff9800;\"></div>\n                                        </div>\n                                    </div>\n                                    <div class=\"col-1\">\n                                        <!-- Acknowledgment Checkbox -->\n                                        <div x-show=\"mustAcknowledgePreparations\" class=\"align-items-start\">\n                                            <div class=\"form-check\">\n                                                <input class=\"form-check-input\" type=\"checkbox\" id=\"preparationAcknowledged\"\n                                                       x-model=\"$store.servicesSelectorStore.currentService.preparationAcknowledged\">\n                                                <label class=\"f");
            WriteLiteral("orm-check-label\" for=\"preparationAcknowledged\"\n                                                       style=\"font-size: 0.9rem !important;\">\n                                                    ");
#nullable restore
            Write(L["MarkAsRead"]);

#line default
#line hidden
#nullable disable
            // Cards are keyed by service.id, so editing or removing one card does not re-render
            // the others. A card whose parentServiceId is not null has its pencil and trash icons
            // greyed out and made unclickable with pointer-events: none.
            WriteLiteral("\n                                                </label>\n                                            </div>\n                                        </div>\n                                    </div>\n                                </div>\n                            </div>\n                        </div>\n                    </div>\n                </template>\n            </div>\n        </div>\n        <!-- Services List -->\n        <div class=\"row g-1\" id=\"servicesContainer\">\n            <template x-for=\"service in $store.servicesSelectorStore.services\" :key=\"service.id\">\n                <div class=\"col-md-3\">\n                    <div class=\"card service-card h-100 shadow-sm\">\n                        <div class=\"card-header d-flex  my-1 py-1\">\n                            <h6 class=\"card-title\" x-text=\"service.serviceName || 'Not selected'\"></h6>\n                            <div class=\"d-flex gap-2 card-header-elements ms-auto\">\n                                <i class=\"fa fa-pencil\"\n                              ");
            WriteLiteral("     :class=\"service.parentServiceId != null ? 'text-muted' : 'text-primary cursor-pointer'\"\n                                   x-on:click=\"editService(service); toggleServiceForm()\"\n                                   :style=\"service.parentServiceId != null ? 'pointer-events: none;' : ''\">\n                                </i>\n                                <i class=\"fa fa-trash-can\"\n                                   :class=\"service.parentServiceId != null ? 'text-muted' : 'text-danger cursor-pointer'\"\n                                   x-on:click=\"removeService(service.id)\"\n                                   :style=\"service.parentServiceId != null ? 'pointer-events: none;' : ''\">\n                                </i>\n                            </div>\n                        </div>\n                        <div class=\"card-body position-relative\">\n                            <div class=\" row g-1\">\n                                <div class=\"col flex-fill\">\n                                    <small class=\"tex");
            // Each card row falls back to placeholder text when the value is empty, for example
            // 'Not selected' for a missing provider name.
            WriteLiteral("t-muted\">Provider:</small>\n                                </div>\n                                <div class=\"col flex-fill\">\n                                    <div x-text=\"service.providerName || 'Not selected'\"></div>\n                                </div>\n                            </div>\n                            <div class=\"row g-1\">\n                                <div class=\"col flex-fill\">\n                                    <small class=\"text-muted\">Plan:</small>\n                                </div>\n                                <div class=\"col flex-fill\">\n                                    <div x-text=\"service.coveragePlanName || '0'\"></div>\n                                </div>\n                            </div>\n\n                            <div class=\"row g-1\" x-show=\"service.performingPhysicianName\">\n                                <div class=\"col flex-fill\">\n                                    <small class=\"text-muted\">");
#nullable restore
            Write(L["PerformingPhysician"]);

#line default
#line hidden
#nullable disable
            // Because of the || fallback, a patient or insurance price of 0 shows the string '0'
            // rather than an empty cell.
            WriteLiteral(":</small>\n                                </div>\n                                <div class=\"col flex-fill\">\n                                    <div x-text=\"service.performingPhysicianName\"></div>\n                                </div>\n                            </div>\n\n                            <div class=\"row g-1\">\n                                <div class=\"col flex-fill\">\n                                    <small class=\"text-muted\">Patient Price:</small>\n                                </div>\n                                <div class=\"col flex-fill\">\n                                    <div x-text=\"service.patientPrice || '0'\"></div>\n                                </div>\n                            </div>\n\n                            <div class=\"row g-1\">\n                                <div class=\"col flex-fill\">\n                                    <small class=\"text-muted\">Insurance Price:</small>\n                                </div>\n                                <div class=\"col flex-fill\">\n ");
            // The reference price row is hidden entirely when the value is falsy, so its '-'
            // fallback is only reached if x-show lets the row through.
            WriteLiteral("                                   <div x-text=\"service.insurancePrice || '0'\"></div>\n                                </div>\n                            </div>\n\n                            <div class=\"row g-1\" x-show=\"service.referenceServicePrice\">\n                                <div class=\"col flex-fill\">\n                                    <small class=\"text-muted\">Reference Price:</small>\n                                </div>\n                                <div class=\"col flex-fill\">\n                                    <div x-text=\"service.referenceServicePrice || '-'\"></div>\n                                </div>\n                            </div>\n\n                            <div class=\"row g-1\">\n                                <div class=\"col flex-fill\">\n                                    <small class=\"text-muted\">Quantity:</small>\n                                </div>\n                                <div class=\"col flex-fill\">\n                                    <div x-text=\"service.quantity || '");
            // Shows a notice on a card when any listed service has a parentServiceId equal to this
            // card's serviceId, not its id. For example, if service S has serviceId 7 and another
            // entry has parentServiceId 7, S's card shows the notice.
            WriteLiteral("1'\"></div>\n                                </div>\n                            </div>\n\n                            <template x-if=\"$store.servicesSelectorStore.services.some(s => s.parentServiceId === service.serviceId)\">\n                                <div class=\"row g-1 mt-1\">\n                                    <div class=\"col-12\">\n                                        <div class=\"alert alert-warning py-1 px-2 mb-0 d-flex align-items-start gap-1\" role=\"alert\" style=\"font-size: 0.78rem; border-radius: 6px;\">\n                                            <i class=\"fa-solid fa-triangle-exclamation mt-1\" style=\"color: #ff9800; flex-shrink: 0;\"></i>\n                                            <span>\n                                                ");
#nullable restore
            Write(L["RequiredServiceAlreadyAdded"]);

#line default
#line hidden
#nullable disable
            // The notice lists the names of all such dependent services, joined with ", "; it uses
            // the same filter condition as the x-if above it.
            WriteLiteral(":\n                                                <strong x-text=\"$store.servicesSelectorStore.services.filter(s => s.parentServiceId === service.serviceId).map(s => s.serviceName).join(', ')\"></strong>\n                                            </span>\n                                        </div>\n                                    </div>\n                                </div>\n                            </template>\n\n                        </div>\n                    </div>\n                </div>\n            </template>\n        </div>\n    </div>\n</div>");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Injected by the view activator before ExecuteAsync runs; the null! initializer only
        /// satisfies nullable analysis. Every localized label in this view goes through this
        /// localizer.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IStringLocalizer<Melteria.Ris.Localization.RisResource> L { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = null!;
        /// <summary>
        /// Used by the config script to write model values as JSON literals.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = null!;
        /// <summary>
        /// Typed to the view's model and used for the three DropDownList calls that build the room,
        /// provider and performing physician selects.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Melteria.Ris.Web.Components.RegistrationReservationSharedComponents.ServicesSelector.ServicesSelectorViewComponentModel> Html { get; private set; } = null!;
    }
}
#pragma warning restore 1591
