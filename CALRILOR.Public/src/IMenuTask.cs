/*
 * Declares a menu task that is activated and deactivated, renders itself to an image when it
 * reports needing it, takes key, click and wheel input, and builds a configuration form.
 */
namespace CALRILOR.Public
{
    using System.Xml;
	using System.Windows.Forms;
	using System.Drawing;

	public interface IMenuTask
	{
		string getName();

		bool needsRendering();

		Image render(out bool requiresMoreRendering);

		bool OnKeyDown(KeyEventArgs e);

		void OnClick(Point location);

		void OnDoubleClick(Point location);

		string getDescription();

		Image getTaskImage();

		void Activate();

		void Deactivate();

		string getSkinSubdirectory();

        void OnMouseWheel(MouseEventArgs e);

        Form GetConfigFormInstance(XmlDocument document);
	}
}
