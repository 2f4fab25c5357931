namespace Api.Core.Models.Wrapper;

/// <summary>
/// Reply wrapper of the back end: whether the call succeeded, and its messages.
/// </summary>
public class Result
{
    public bool Succeeded { get; set; }
    public List<string> Messages { get; set; } = new();
}

/// <summary>
/// Reply wrapper that also carries the call's data.
/// </summary>
public class Result<T> : Result
{
    public T Data { get; set; }
}
