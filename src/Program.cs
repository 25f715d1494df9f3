/*
 * Builds the dependency container and runs the GRLS analysis once, turning its result into the
 * process exit code. Tests call CreateServices too, so they run with these same registrations.
 */
using Microsoft.Extensions.DependencyInjection;
using SELVALOR.Application.DataUpload.Genome.Methods.FileServices;
using SELVALOR.Application.DataUpload.Pharma;
using SELVALOR.Application.DataUpload.Utils;
using UMKBCoreAPI.Interfaces;

namespace SELVALOR.Application.DataUpload;

public static class Program
{
    public static ServiceProvider CreateServices() => new ServiceCollection()
        .AddHttpClient()
        .AddScoped<GenomeFileService>()
        .AddScoped<AnalysisUtilities>()
        .AddScoped<IUmkbApiInterface, UmkbApi>()
        .BuildServiceProvider();

    public static async Task<int> Main(string[] args)
    {
        using var services = CreateServices();
        // With no arguments, args[0] throws before any work starts.
        var result = await new GrlsUpload(services.GetRequiredService<IServiceScopeFactory>()).AnalyzeGrls(args[0]);
        if (!result.IsError)
            return 0;
        Console.Error.WriteLine(result.FirstError.Description);
        return 1;
    }
}
