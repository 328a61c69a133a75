/*
 * Access rights with explicit numbers. Observe, Edit and Remove cover users; Observe, Add, Edit
 * and Remove cover roles, content and categories. News, academy, events and backpack (16 to 35)
 * also get a Manage...Status right. Values 36 to 44 hold broader Manage rights plus Users and
 * ObserveChart.
 */
namespace Pelrovio.VALTAZA.EndPoint.Domain.Enumeration.Roles;

public enum AccessEnum
{
    /// <summary>
    /// None is 0, so an unset AccessEnum equals None.
    /// </summary>
    None=0,

    ObserveUsers = 1,
    EditUsers = 2,
    RemoveUsers = 3,

    ObserveRoles = 4,
    AddRoles = 5,
    EditRoles = 6,
    RemoveRoles = 7,

    ObserveContent = 8,
    AddContent = 9,
    EditContent = 10,
    RemoveContent = 11,

    ObserveCategories = 12,
    AddCategories = 13,
    EditCategories = 14,
    RemoveCategories = 15,

    ObserveNews = 16,
    AddNews = 17,
    EditNews = 18,
    ManageNewsStatus = 19,
    RemoveNews = 20,

    ObserveAcademy = 21,
    AddAcademy = 22,
    EditAcademy = 23,
    ManageAcademyStatus = 24,
    RemoveAcademy = 25,

    ObserveEvents = 26,
    AddEvents = 27,
    EditEvents = 28,
    ManageEventsStatus = 29,
    RemoveEvents = 30,

    ObserveBackPack = 31,
    AddBackPack = 32,
    EditBackPack = 33,
    ManageBackPackStatus = 34,
    RemoveBackPack = 35,


    ManageEvents=36,
    ManageAcademy=37,
    ManageBackPack=38,
    ManageNews=39,
    ManageCategories=40,
    ManageContent=41,
    ManageRoles=42,
    Users = 43,
    ObserveChart=44
}
