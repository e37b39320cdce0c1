/*
 * Lists three values: Success, Warning and Error, in that order.
 */
namespace TelveDex {
    public enum TypeOfMessage {
        Success,
        Warning,
        Error
    }
}
