namespace WireScan.Properties {
    /// <summary>
    ///   A strongly-typed resource class for looking up the program's images (blank placeholders
    ///   for the images that are not in the repository).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("WireScan.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap application {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("application", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap application_add {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("application_add", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap application_cascade {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("application_cascade", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap application_delete {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("application_delete", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap application_tile_horizontal {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("application_tile_horizontal", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap application_tile_vertical {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("application_tile_vertical", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap application_view_icons {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("application_view_icons", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap arrow_redo {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("arrow_redo", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap bomb {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("bomb", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap book {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("book", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap book_add {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("book_add", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap book_go {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("book_go", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap book_link {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("book_link", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap book_open {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("book_open", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap brick {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("brick", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap bullet_green {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("bullet_green", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap bullet_red {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("bullet_red", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap bullet_toggle_plus {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("bullet_toggle_plus", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap bullet_white {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("bullet_white", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap chart_bar {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("chart_bar", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap chart_bar_delete {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("chart_bar_delete", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap chart_curve {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("chart_curve", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap chart_line {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("chart_line", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap chart_line_edit {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("chart_line_edit", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap clock {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("clock", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap clock_play {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("clock_play", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap clock_stop {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("clock_stop", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap cog {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("cog", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap comment_edit {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("comment_edit", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap connect {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("connect", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap control_play_blue {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("control_play_blue", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap control_stop_blue {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("control_stop_blue", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap cross {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("cross", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap disconnect {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("disconnect", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap door_open {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("door_open", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap flag_blue {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("flag_blue", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap font {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("font", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap help {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("help", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap information {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("information", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap lightning {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("lightning", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap lightning_go {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("lightning_go", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap link {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("link", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap locked {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("locked", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap magnifier {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("magnifier", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap monitor {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("monitor", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap page_go {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("page_go", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap page_green {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("page_green", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap page_save {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("page_save", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap page_white_copy {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("page_white_copy", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap palette {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("palette", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap server {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("server", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap table_refresh {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("table_refresh", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap tick {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("tick", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap transmit {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("transmit", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap user_add {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("user_add", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap user_delete {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("user_delete", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap user_edit {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("user_edit", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap user_suit {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("user_suit", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap wand {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("wand", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap wrench {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("wrench", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap wrench_orange {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("wrench_orange", resourceCulture))); }
        }
    }
}
