// Part of stubs/ApiGtServer, the in-memory stand-in of the back end.
namespace ApiGtServer;

/// <summary>
/// The reply shapes the clients read: the Result wrapper, or a bare item that may be missing.
/// </summary>
public static class Reply
{
    public static object Ok(object? data = null) => new { succeeded = true, messages = Array.Empty<string>(), data };

    public static object Fail(string message) => new { succeeded = false, messages = new[] { message } };

    /// <summary>
    /// The item, or 404 when there is none.
    /// </summary>
    public static IResult Found(object? item) => item is null ? Results.NotFound() : Results.Ok(item);

    /// <summary>
    /// 200 when done, 404 when there was nothing to do it to.
    /// </summary>
    public static IResult Done(bool done) => done ? Results.Ok() : Results.NotFound();
}
