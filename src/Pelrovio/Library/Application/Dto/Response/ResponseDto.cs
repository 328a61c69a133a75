/*
 * Call outcome: IsSuccess starts false, Message starts empty, and the generic form adds a nullable
 * Data payload.
 */
namespace Pelrovio.Library.Application.Dto.Response;

public class ResponseDto
{
    public bool IsSuccess { get; set; }
    public string Message { get; set; } = string.Empty;
}

public class ResponseDto<T> : ResponseDto
{
    public T? Data { get; set; }
}
