// Stand-in for ABP's JSON localization: a resource type named XResource reads its texts from
// Localization/X/en.json under the content root, in ABP's form {"culture":"en","texts":{...}}.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Localization;

namespace Melteria.Stubs;

public class JsonStringLocalizerFactory : IStringLocalizerFactory
{
    private readonly IHostEnvironment _environment;

    public JsonStringLocalizerFactory(IHostEnvironment environment)
    {
        _environment = environment;
    }

    public IStringLocalizer Create(Type resourceSource) => Create(resourceSource.Name.RemovePostFix("Resource"), string.Empty);

    public IStringLocalizer Create(string baseName, string location)
    {
        var path = Path.Combine(_environment.ContentRootPath, "Localization", baseName, "en.json");
        using var document = JsonDocument.Parse(File.ReadAllText(path));
        return new JsonStringLocalizer(document.RootElement.GetProperty("texts").EnumerateObject()
            .ToDictionary(p => p.Name, p => p.Value.GetString()));
    }
}

public class JsonStringLocalizer : IStringLocalizer
{
    private readonly Dictionary<string, string> _texts;

    public JsonStringLocalizer(Dictionary<string, string> texts)
    {
        _texts = texts;
    }

    public LocalizedString this[string name] =>
        new(name, _texts.GetValueOrDefault(name, name), !_texts.ContainsKey(name));

    public LocalizedString this[string name, params object[] arguments] =>
        new(name, string.Format(this[name].Value, arguments), !_texts.ContainsKey(name));

    /// <summary>
    /// includeParentCultures is ignored and only the loaded texts are returned; ABP's localizer
    /// also gathers parent and fallback culture texts when it is true.
    /// </summary>
    public IEnumerable<LocalizedString> GetAllStrings(bool includeParentCultures) =>
        _texts.Select(t => new LocalizedString(t.Key, t.Value));
}
