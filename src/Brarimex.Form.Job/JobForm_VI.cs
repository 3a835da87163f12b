using System.Collections.Generic;

using Brarimex.Design.Component.Base;
using Brarimex.EditorDev;
using Brarimex.Window.BaseForm;
using Brarimex.Window.ChildForm;

namespace Brarimex.Form.Job
{
    /// <summary>
    /// ジョブビューのコンポーネント定義名のイベントハンドラの定義
    /// </summary>
    /// <param name="cancel">編集処理をキャンセルする場合は true</param>
    /// <param name="oldPath">変更前のパス</param>
    /// <param name="newPath">変更後のパス</param>
    /// <param name="newName">変更後の名前</param>
    public delegate void JobNameEditEventHandler(out bool cancel, string oldPath, string newPath, string newName);

    /// <summary>
    /// ジョブビューのコンポーネント定義名のイベントハンドラの定義
    /// </summary>
    /// <param name="cancel">編集処理をキャンセルする場合は true</param>
    /// <param name="oldPath">変更前のパス</param>
    /// <param name="newPath">変更後のパス</param>
    /// <param name="newName">変更後の名前</param>
    public delegate void ComponentNameEditEventHandler(out bool cancel, string oldPath, string newPath, string newName);

    /// <summary>
    /// ジョブビューのコンポーネント定義のイベントハンドラの定義
    /// </summary>
    /// <param name="path">変更後のパス</param>
    public delegate void ComponentSelectEventHandler(string path);

    /// <summary>
    /// ジョブビューのインタフェース
    /// </summary>
    public interface JobForm_VI : ChildForm_VI, BaseForm_VI, System.IDisposable
    {
        /// <summary>
        /// ビューが表示状態に変化した際に発生するイベント
        /// </summary>
        event System.Action<bool> Form_VisibleChanged;

        /// <summary>
        /// GUID of the selected tree node. The presenter treats null as no selection.
        /// </summary>
        DsComponentGuid SelectedNodeGuid { get; }

        /// <summary>
        /// ビューが初めて表示された際に発生するイベントへのアクセサ
        /// </summary>
        System.Action Form_Load { set; }

        /// <summary>
        /// ジョブツリービューをダブルクリックした際に発生するイベントへのアクセサ
        /// </summary>
        System.Action JobTreeView_DoubleClick { set; }

        /// <summary>
        /// ジョブツリービューの最上位ノードの編集が完了した際に発生するイベントへのアクセサ
        /// </summary>
        JobNameEditEventHandler JobTreeView_AfterJobNameEdit { set; }

        /// <summary>
        /// ジョブツリービューの2階層目以下のノードの編集が完了した際に発生するイベントへのアクセサ
        /// </summary>
        ComponentNameEditEventHandler JobTreeView_AfterComponentNameEdit { set; }

        /// <summary>
        /// ジョブツリービューのノードを選択されたら発生するイベントへのアクセサ
        /// </summary>
        ComponentSelectEventHandler JobTreeView_AfterComponentSelect { set; }

        /// <summary>
        /// コンポーネントリストを更新する処理を格納するデリゲートです。
        /// </summary>
        System.Action<string> ComponentListUpdateEventHandler { set; }

        /// <summary>
        /// コンポーネントリストをダブルクリックした際に発生するイベントへのアクセサ
        /// </summary>
        System.Action<string> ComponentListBox_DoubleClick { set; }

        /// <summary>
        /// Removes every node from the job tree view.
        /// </summary>
        void Clear();

        /// <summary>
        /// ジョブツリービューに最上位ノードを追加します
        /// </summary>
        /// <param name="guid">コンポーネントの GUID</param>
        /// <param name="name">名前</param>
        void AddJobNode(DsComponentGuid guid, string name);

        /// <summary>
        /// ジョブツリービューから最上位ノードを削除します
        /// </summary>
        /// <param name="guid">コンポーネントの GUID</param>
        void RemoveJobNode(DsComponentGuid guid);

        /// <summary>
        /// ジョブツリービューにコンポーネント定義ノードを追加します
        /// </summary>
        /// <param name="parentGuid">ノードの親の GUID</param>
        /// <param name="targetGuid">ノードの GUID</param>
        /// <param name="name">名前</param>
        void AddComponentNode(DsComponentGuid parentGuid, DsComponentGuid targetGuid, string name);

        /// <summary>
        /// ジョブツリービューからコンポーネント定義ノードを削除します
        /// </summary>
        /// <param name="guid">コンポーネントの GUID</param>
        void RemoveComponentNode(DsComponentGuid guid);

        /// <summary>
        /// ジョブツリービューのノード名を更新します
        /// </summary>
        /// <param name="oldPath">変更前のパス</param>
        /// <param name="newPath">変更後のパス</param>
        void UpdateNodeName(string oldPath, string newPath);

        /// <summary>
        /// ジョブビューのコンポーネントリストを入力されたリストで置き換えます
        /// </summary>
        /// <param name="valueList">コンポーネントリスト</param>
        void SetComponentListBox(IEnumerable<string> valueList);

        /// <summary>
        /// ジョブビューで最上位ノードまたは2階層以下ノードを選択します。
        /// 選択する対象が見つからない場合は最上位まで選択範囲を上げて再度選択を行います。
        /// </summary>
        void SelectNode(DsComponentGuid guid);
    }
}
