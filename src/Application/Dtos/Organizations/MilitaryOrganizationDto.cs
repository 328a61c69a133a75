/*
 * Holds a military organization's Guid id and title; the title defaults to empty, not null.
 */
namespace Pelrovio.VALTAZA.EndPoint.Application.Dtos.Organizations;

public class MilitaryOrganizationDto
{
    public Guid Id              { get; set; }
    public string Title         { get; set; } = string.Empty;
}
