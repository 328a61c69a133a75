/*
 * Declares asynchronous role operations: a paged search by RoleSearchDto, lookup by name or Guid
 * id, insert and update returning a RoleDto response, and delete. Each takes an optional token
 * that defaults to null.
 */
using Pelrovio.VALTAZA.EndPoint.Application.Dtos.Roles;
using Pelrovio.Library.Application.Dto.Pagination;
using Pelrovio.Library.Application.Dto.Response;

namespace Pelrovio.VALTAZA.EndPoint.Application.Services.Roles;

public interface IRoleService
{
    Task<PaginatedItemsDto<RoleDto>> GetList(PaginationRequestDto<RoleSearchDto> paginationRequestDto, string? token = null);
    Task<ResponseDto<RoleDto>> GetRoleByName(string roleName, string? token = null);
    Task<ResponseDto<RoleDto>> GetRoleById(Guid id, string? token = null);
    Task<ResponseDto<RoleDto>> Insert(InsertRoleDto insertRoleDto, string? token = null);
    Task<ResponseDto<RoleDto>> Update(UpdateRoleDto updateRoleDto, string? token = null);
    Task<ResponseDto> Delete(Guid id, string? token = null);
}
