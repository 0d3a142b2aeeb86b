using UnityEngine.UI;
using UnityEngine;

public class LocalizatedObject : MonoBehaviour {

    Text label;

    /// <summary>
    /// Refreshed on every enable, picking up a language change made while inactive.
    /// </summary>
    void OnEnable()
    {
        UpdateLocalization(); // обновляем язык
    }

    public void UpdateLocalization()
    {
        try //если игрок во время разработки убрал из хиерархии локалайз объект нужной
        {
            label = GetComponent<Text>(); //то каст не пройдет
            // The GameObject's name is the lookup key, so renaming the object changes its text.
            label.text = LocalizationManager.Instance.GetString(gameObject.name); //получаем для текущего объекта текст на нужном языке
        }
        catch (System.Exception)
        {
            Debug.Log("Localization Error. GameObject: " + gameObject.name);
        }
    }

}
