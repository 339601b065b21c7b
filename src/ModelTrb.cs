// The project's battle mode of the training range: the rules of ModelTr, under the name the Qua/Trb rooms use.
public class ModelTrb : ModelTr
{
}
