/*
 * Account kinds a UserProfile names, as numbers by default: CodeProject 0, Facebook 1.
 */
namespace eyeofdroneService.DataObjects
{
    public enum UserService
    {
        CodeProject,
        Facebook
    }
}
