using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using Brarimex.Design.Project;
using Brarimex.EditorDev.Manager;
using Brarimex.Utility.Xml;
namespace Brarimex.Editor.Manager
{
	public class FileManagerImpl : FileManager
	{
		private Action<XElement> read;
		private Func<XElement> write;
		public event Action<XElement> Read
		{
			add
			{
				Action<XElement> action = this.read;
				Action<XElement> action2;
				do
				{
					action2 = action;
					Action<XElement> value2 = (Action<XElement>)System.Delegate.Combine(action2, value);
					action = System.Threading.Interlocked.CompareExchange<Action<XElement>>(ref this.read, value2, action2);
				}
				while (action != action2);
			}
			remove
			{
				Action<XElement> action = this.read;
				Action<XElement> action2;
				do
				{
					action2 = action;
					Action<XElement> value2 = (Action<XElement>)System.Delegate.Remove(action2, value);
					action = System.Threading.Interlocked.CompareExchange<Action<XElement>>(ref this.read, value2, action2);
				}
				while (action != action2);
			}
		}
		public event Func<XElement> Write
		{
			add
			{
				Func<XElement> func = this.write;
				Func<XElement> func2;
				do
				{
					func2 = func;
					Func<XElement> value2 = (Func<XElement>)System.Delegate.Combine(func2, value);
					func = System.Threading.Interlocked.CompareExchange<Func<XElement>>(ref this.write, value2, func2);
				}
				while (func != func2);
			}
			remove
			{
				Func<XElement> func = this.write;
				Func<XElement> func2;
				do
				{
					func2 = func;
					Func<XElement> value2 = (Func<XElement>)System.Delegate.Remove(func2, value);
					func = System.Threading.Interlocked.CompareExchange<Func<XElement>>(ref this.write, value2, func2);
				}
				while (func != func2);
			}
		}
		public DsProject ReadProjectFile(string filePath)
		{
			XElement root = XElement.Load(filePath);
			// Element names that XML does not allow as written are kept in their XML-encoded form.
			XElement projectElement = root.Element(XmlConvert.EncodeLocalName(StringDecoder.tu("oMPUZ\\K")));
			string projectName = XmlUtils.GetElementValue(projectElement, StringDecoder.tu("q^RZ"));
			XmlUtils.GetElementValue(projectElement, StringDecoder.tu("Wa"));
			DsProject result = new DsProject(projectName);
			if (this.read != null)
			{
				this.read(root);
			}
			return result;
		}
		public void WriteProjectFile(string filePath, DsProject project)
		{
			XElement content = new XElement(StringDecoder.tu("mPPK"));
			XElement projectElement = new XElement(XmlConvert.EncodeLocalName(StringDecoder.tu("oMPUZ\\K")), new object[]
			{
				new XElement(XmlConvert.EncodeLocalName(StringDecoder.tu("q^RZ")), project.Name),
				new XElement(StringDecoder.tu("Wa"), project.Version)
			});
			content.Add(projectElement);
			if (this.write != null)
			{
				content.Add(this.write());
			}
			XmlUtils.Save(filePath, content);
		}
	}
}
