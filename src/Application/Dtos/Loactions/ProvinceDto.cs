/*
 * Holds a province's Guid id and title; the title starts empty, never null.
 */
namespace Pelrovio.VALTAZA.EndPoint.Application.Dtos.Loactions;

public class ProvinceDto
{
    public Guid Id          { get; set; }
    public string Title     { get; set; } = string.Empty;
}
