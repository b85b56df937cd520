/*
 * Singleton panel that, on Start, spawns one tile per Data.TableInfo.tables entry from the
 * tablePiece template and keeps the tiles so updateTables can refresh each one's locked or
 * unlocked display.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TablePanelScript : MonoBehaviour
{
    private static TablePanelScript _ins;

    public RectTransform tablePiece;
    private IList<TableSelectionScript> tables;
    public Sprite[] backgroundList;

    public static TablePanelScript getInstance()
    {
        return _ins;
    }

    public void initializeTables()
    {
        tables = new List<TableSelectionScript>();

        for (int i = 0; i < Data.TableInfo.tables.Count; i++)
        {
            // Each clone is parented to this panel and takes backgroundList[i], so the sprite
            // array needs at least as many entries as there are tables.
            RectTransform newTransform = Instantiate(tablePiece, this.GetComponent<RectTransform>()) as RectTransform;
            Data.TableInfo info = Data.TableInfo.tables[i];

            newTransform.localScale = new Vector2(1, 1);
            newTransform.GetComponent<TableSelectionScript>().initialize(info, backgroundList[i]);
            tables.Add(newTransform.GetComponent<TableSelectionScript>());
        }
    }

    public void updateTables()
    {
        // There is nothing to refresh before Start has built the tiles.
        if (tables == null)
        {
            return;
        }

        foreach (TableSelectionScript table in tables)
        {
            table.updateValues();
        }
    }

    // Use this for initialization
    void Awake()
    {
        _ins = this;
    }

    // Use this for initialization
    void Start()
    {
        initializeTables();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
