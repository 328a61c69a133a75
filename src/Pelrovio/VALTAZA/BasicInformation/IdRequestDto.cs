/*
 * Request body carrying one integer Id, which is zero when left unset.
 */
namespace Pelrovio.VALTAZA.BasicInformation;

public class IdRequestDto
{
    public int Id { get; set; }
}
