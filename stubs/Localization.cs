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

public class JsonStringLocalizerFactory(IHostEnvironment environment) : IStringLocalizerFactory
{
    public IStringLocalizer Create(Type resourceSource) => Create(resourceSource.Name.RemovePostFix("Resource"), string.Empty);

    public IStringLocalizer Create(string baseName, string location)
    {
        var path = Path.Combine(environment.ContentRootPath, "Localization", baseName, "en.json");
        using var document = JsonDocument.Parse(File.ReadAllText(path));
        return new JsonStringLocalizer(document.RootElement.GetProperty("texts").EnumerateObject()
            .ToDictionary(p => p.Name, p => p.Value.GetString()));
    }
}

public class JsonStringLocalizer(Dictionary<string, string> texts) : IStringLocalizer
{
    public LocalizedString this[string name] =>
        new(name, texts.GetValueOrDefault(name, name), !texts.ContainsKey(name));

    public LocalizedString this[string name, params object[] arguments] =>
        new(name, string.Format(this[name].Value, arguments), !texts.ContainsKey(name));

    public IEnumerable<LocalizedString> GetAllStrings(bool includeParentCultures) =>
        texts.Select(t => new LocalizedString(t.Key, t.Value));
}
