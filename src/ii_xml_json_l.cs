/// <summary>One XML or JSON object of a program (xml_a, json_a); _XML and _JSON show the last one's value.</summary>
public class ii_xml_json_l {
    public int xml_json;
}
