using UnityEngine;

/// <summary>
/// Fades its own sprite from the starting alpha to transparent over fadeTime seconds, then destroys
/// its object.
/// </summary>
public class FO : MonoBehaviour
{
    public float fadeTime = 1.0f;   //再生時間

    float currentRemainTime;        //現在の残り時間

    SpriteRenderer spRenderer;      //スプライト描画用の変数

    // Use this for initialization
    void Start()
    {
        //再生時間からスタート
        currentRemainTime = fadeTime;
        //コンポーネントを取得
        spRenderer = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        currentRemainTime -= Time.deltaTime;

        //再生時間が経過したら
        if (currentRemainTime <= 0)
        {
            //このオブジェクトを消去
            Destroy(gameObject);
            return;
        }

        //α値を0～1でループ
        float alpha = currentRemainTime / fadeTime;

        //コンポーネントの参照を色を取ってくる
        Color color = spRenderer.color;
        //色のαだけ変更し戻す
        color.a = alpha;
        spRenderer.color = color;

    }
}
