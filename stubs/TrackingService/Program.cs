// Stand-in for the carrier's tracking service: answers the tracking POST that CorreosHelper2 sends
// from a JSON file of consignments (consignments.json beside it, or --data FILE).
using System.Text.Json.Nodes;

var app = WebApplication.CreateBuilder(args).Build();
var dataFile = app.Configuration["data"] ?? Path.Combine(AppContext.BaseDirectory, "consignments.json");
var consignments = JsonNode.Parse(File.ReadAllText(dataFile)).AsObject();

app.MapPost("/wspsc/apiRestSeguimientoEnviosk8s/json/seguimientoEnvio", (HttpRequest http, JsonObject request) =>
{
    if (!http.Headers.Authorization.ToString().StartsWith("Basic "))
        return Results.Unauthorized();

    var dato = (string)request["dato"];
    if (dato == null || consignments[dato] is not JsonObject consignment)
        return Results.Json(new { error = 1, mensajeError = $"Consignment {dato} not found" });

    var answer = consignment.DeepClone().AsObject();
    answer["error"] = 0;
    return Results.Json(answer);
});

app.Run();
