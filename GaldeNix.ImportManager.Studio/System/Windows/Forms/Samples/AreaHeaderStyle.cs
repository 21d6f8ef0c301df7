/*
 * Two header style values, Large and Small.
 */
namespace System.Windows.Forms.Samples {
    public enum AreaHeaderStyle {
        Large,
        Small
    }
}
