using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Brarimex.Core.Message;
using Brarimex.Design.Component.Simple;
using Brarimex.Design.Message;
using Brarimex.Task.Base;
using Brarimex.Task.Data;
using Brarimex.Utility.Cast;
using Brarimex.Window.Core;

namespace Brarimex.Component.Math
{
    /// <summary>
    /// Design-time block that outputs Length random integers. It has no inputs, except in the
    /// ExternalMinMax mode, where its two inputs give the minimum and the maximum.
    /// </summary>
    public class DsRandom : DsSimpleComponent_N_1
    {
        private const string MinValueName = "最小値";
        private const string MaxValueName = "最大値";

        private struct Property
        {
            internal const string RandomType = "RandomType";
            internal const string Length = "Length";
            internal const string MinValue = "MinValue";
            internal const string MaxValue = "MaxValue";
        }

        public override string TypeName
        {
            get { return "乱数"; }
        }

        internal MdRandom.RandomType RandomType { get; set; }

        internal int Length { get; set; }

        internal int MinValue { get; set; }

        internal int MaxValue { get; set; }

        public override void Initialize(IEnumerable<XElement> data)
        {
            foreach (var property in data)
            {
                SetProperty(property.Name.LocalName, property.Value);
            }
        }

        public override BaseMessage DoubleClick()
        {
            // Taken before the dialog, because the presenter's Save writes straight into this
            // component and the old mode decides which ports change.
            var oldRandomType = RandomType;
            var oldXml = GetXElement();
            var result = ShowDialog();
            if (result != FormResult.OK)
            {
                return null;
            }
            var messageCollection = new MessageCollection();
            foreach (var message in UpdateDataInputMessage(oldRandomType, RandomType))
            {
                messageCollection.Add(message);
            }
            messageCollection.Add(new UpdateComponentMessage(oldXml, GetXElement()));
            return messageCollection;
        }

        public override void SetParameter(IDictionary<string, string> paramList)
        {
            foreach (var pair in paramList)
            {
                SetProperty(pair.Key, pair.Value);
            }
        }

        /// <summary>
        /// The mode is stored by its enum name, and the numbers as text.
        /// </summary>
        public override IEnumerable<XElement> DataToXElement()
        {
            return new List<XElement>()
                {
                    new XElement(Property.RandomType, RandomType),
                    new XElement(Property.Length, Length),
                    new XElement(Property.MinValue, MinValue),
                    new XElement(Property.MaxValue, MaxValue),
                };
        }

        /// <summary>
        /// Entering the ExternalMinMax mode adds the minimum and maximum inputs; leaving it removes
        /// them, the higher index first. Any other change leaves the ports alone.
        /// </summary>
        internal IEnumerable<BaseMessage> UpdateDataInputMessage(MdRandom.RandomType oldRandomType, MdRandom.RandomType newRandomType)
        {
            var messageList = new List<BaseMessage>();
            var oldExternal = oldRandomType == MdRandom.RandomType.ExternalMinMax;
            var newExternal = newRandomType == MdRandom.RandomType.ExternalMinMax;
            if (!oldExternal && newExternal)
            {
                messageList.Add(AddInputPort(MinValueName));
                messageList.Add(AddInputPort(MaxValueName));
            }
            else if (oldExternal && !newExternal)
            {
                messageList.Add(RemoveInputPort(1));
                messageList.Add(RemoveInputPort(0));
            }
            return messageList;
        }

        /// <summary>
        /// A new block draws one value with no bounds, so it starts without inputs.
        /// </summary>
        protected override void Initialize_N_1()
        {
            RandomType = MdRandom.RandomType.None;
            Length = 1;
            MinValue = 0;
            MaxValue = 100;
        }

        protected virtual FormResult ShowDialog()
        {
            using (var presenter = new StRandom_P(this))
            {
                using (var view = new StRandom_V())
                {
                    presenter.View = view;
                    return presenter.ShowModal();
                }
            }
        }

        protected override TsTask GetTask(IEnumerable<TsDataStoreGuid> inputDataStoreGuidList, TsDataStoreGuid outputDataStoreGuid)
        {
            return new TsRandom(DefinitionPath, inputDataStoreGuidList, outputDataStoreGuid, RandomType, Length, MinValue, MaxValue);
        }

        /// <summary>
        /// Unknown keys are ignored; a value that cannot be read keeps the current setting.
        /// </summary>
        private void SetProperty(string name, string value)
        {
            if (name == Property.RandomType)
            {
                MdRandom.RandomType randomType;
                if (Enum.TryParse(value, out randomType))
                {
                    RandomType = randomType;
                }
            }
            else if (name == Property.Length)
            {
                Length = CastUtils.ToInt32(value, (_) => Length);
            }
            else if (name == Property.MinValue)
            {
                MinValue = CastUtils.ToInt32(value, (_) => MinValue);
            }
            else if (name == Property.MaxValue)
            {
                MaxValue = CastUtils.ToInt32(value, (_) => MaxValue);
            }
        }
    }
}
