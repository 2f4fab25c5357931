// Registers the library from appsettings.json, which points at the started stubs/ApiGtServer, and
// logs and checks the consent of one customer (job D1).
using Api.Core.Models;
using Api.Gt.Client;
using Api.Gt.Client.Services;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

var configuration = new ConfigurationBuilder().SetBasePath(AppContext.BaseDirectory).AddJsonFile("appsettings.json").Build();
var services = new ServiceCollection().AddLogging().AddApiGtClient(configuration).BuildServiceProvider();
var dsgvo = services.GetRequiredService<IDsgvoService>();

int kdnr = args.Length > 0 ? int.Parse(args[0]) : 4711;
Console.WriteLine($"Check consent of {kdnr}: {(await dsgvo.CheckDsgvoAsync(kdnr)).Success}");
Console.WriteLine($"Log consent of {kdnr}: {(await dsgvo.LogDsgvoAsync(new DsgvoLogModel { Kdnr = kdnr })).Success}");
Console.WriteLine($"Check consent of {kdnr}: {(await dsgvo.CheckDsgvoAsync(kdnr)).Success}");
