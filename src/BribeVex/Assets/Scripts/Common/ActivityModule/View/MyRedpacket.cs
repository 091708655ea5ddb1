/*
 * Wires a button that, in Start, is hooked to a handler that plays the button sound and asks the
 * UI signal manager to open the MoneyMain screen.
 */
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.Common;
using TMPro;
using com.bribevex.Context.UI;

namespace com.bribevex.Activity
{
    public class MyRedpacket : MonoBehaviour
    {

        [SerializeField]
        private Button button;
        [SerializeField]
        private TextMeshProUGUI tipValue;

        private ActivityModel localModel;


        private void Start()
        {
            button.onClick.AddListener(OpenViewClick);

            localModel = Singleton<ActivityModel>.Instance;

            RefreshUI();
        }

        private void Update()
        {
        }

        private void OpenViewClick()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);

            // Only the UI name is passed, with no show parameters.
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new Context.UI.OpenUICommand.CommandParam()
            { UIName = UIDefine.Name.MoneyMain });
        }

        private void RefreshUI()
        {
        }
    }
}
