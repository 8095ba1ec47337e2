#pragma warning disable
namespace AlbeZo {
    partial class Form1 {
    }
}
#pragma warning restore
