namespace ObviLix.LibManager.Controls {
    partial class GroupGridControl {
        private System.ComponentModel.IContainer components;

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }
    }
}
