/*
 * Fills in a shop panel's labels and the player's stock count, refreshed about twice a second.
 * Start looks up every control by its scene object name, which replaces any Inspector assignment,
 * so each named object must exist or Start throws. Update refreshes when interval_timer is 0 (the
 * first frame) or has passed 0.5. On a refresh it writes Japanese labels when
 * gamegod_systemlanguage is 1, and it always writes gamegod_total_houdan_stock.
 */
using UnityEngine;
using UnityEngine.UI;

    public class shopUI_control : MonoBehaviour
    {
      public Button ui_button_purchase300shell;
      public Button ui_button_purchase1000shell;
      public Button ui_button_purchase2100shell;
      public Button ui_button_backtofrontpanel;
      public Text ui_text_buy_panel_explanation;
      public Text ui_text_your_current_shells;
      public Text ui_text_your_current_shells_number;
      public Text ui_text_remarks;

      public Text ui_text_shell_300;
      public Text ui_text_shell_1000;
      public Text ui_text_shell_2100;

      /// <summary>
      /// Seconds accumulated since the last refresh; 0 marks that no refresh has happened yet.
      /// </summary>
      private float interval_timer;

      void Start()
      {
          ui_button_purchase300shell = GameObject.Find("button_purchase300shell").GetComponent<Button>();
          ui_button_purchase1000shell = GameObject.Find("button_purchase1000shell").GetComponent<Button>();
          ui_button_purchase2100shell = GameObject.Find("button_purchase2100shell").GetComponent<Button>();
          ui_button_backtofrontpanel = GameObject.Find("button_purchase_backtofrontpanel").GetComponent<Button>();
          ui_text_buy_panel_explanation = GameObject.Find("text_buy_panel_explanation").GetComponent<Text>();
          ui_text_your_current_shells = GameObject.Find("text_your_current_shells").GetComponent<Text>();
          ui_text_your_current_shells_number = GameObject.Find("text_your_current_shells_number").GetComponent<Text>();
          ui_text_remarks = GameObject.Find("text_remarks").GetComponent<Text>();

          ui_text_shell_300 = GameObject.Find("text_shell_300").GetComponent<Text>();
          ui_text_shell_1000 = GameObject.Find("text_shell_1000").GetComponent<Text>();
          ui_text_shell_2100 = GameObject.Find("text_shell_2100").GetComponent<Text>();


          interval_timer = 0f;

      }


      void Update()
      {
        // After a refresh the timer is set to 0.01 rather than 0, so the equality test matches
        // only before the first refresh. At 60 frames per second it takes about 30 frames to pass
        // 0.5 again.
        if (( interval_timer == 0f) || ( interval_timer > 0.5f)) {

            if (game_manager.gamegod_systemlanguage == 1) {
                Text ui_coin_button_label300;
                // Each button's label is its child object named Text; a button without such a
                // child makes this line throw.
                ui_coin_button_label300 = ui_button_purchase300shell.transform.FindChild("Text").GetComponent<Text>();
                ui_coin_button_label300.text = "購入";

                Text ui_coin_button_label1000;
                ui_coin_button_label1000 = ui_button_purchase1000shell.transform.FindChild("Text").GetComponent<Text>();
                ui_coin_button_label1000.text = "購入";

                Text ui_coin_button_label2100;
                ui_coin_button_label2100 = ui_button_purchase2100shell.transform.FindChild("Text").GetComponent<Text>();
                ui_coin_button_label2100.text = "購入";

                Text ui_coin_button_label_back;
                ui_coin_button_label_back = ui_button_backtofrontpanel.transform.FindChild("Text").GetComponent<Text>();
                ui_coin_button_label_back.text = "戻る";

                ui_text_buy_panel_explanation.text = "潜水艦用魚雷ショップ";
                ui_text_your_current_shells.text = "あなたが所有している総魚雷数：";
                ui_text_remarks.text = "注：１回のバトルで使える魚雷の数は初期値32発です。";

            }

        // The count is rewritten on every refresh in either language, so a change to the stock
        // shows within about half a second.
        ui_text_your_current_shells_number.text = game_manager.gamegod_total_houdan_stock.ToString();

        interval_timer = 0.01f;

        }

        // Time.deltaTime is added every frame, including the frame that just refreshed.
        interval_timer = interval_timer + Time.deltaTime;

      }

}
