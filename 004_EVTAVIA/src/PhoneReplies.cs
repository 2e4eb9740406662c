using System.Collections.Generic;
using Newtonsoft.Json;
using RALMEVEL.HashObject;

namespace EVTAVIA
{
    /// <summary>
    /// The phone's reply object (Success, MsgType, Detail, ResData and any other values) under the
    /// type name a web method writes it as; it is written out exactly as the reply it holds.
    /// </summary>
    public abstract class PhoneReply
    {
        [JsonExtensionData]
        public IDictionary<string, object> Values { get; private set; }

        protected PhoneReply(HashObject reply) { Values = reply; }
    }
    public class JuserPercentageDispatch : PhoneReply { private JuserPercentageDispatch(HashObject r) : base(r) { } public static implicit operator JuserPercentageDispatch(HashObject r) { return new JuserPercentageDispatch(r); } }
    public class JsonRootObjectGetList : PhoneReply { private JsonRootObjectGetList(HashObject r) : base(r) { } public static implicit operator JsonRootObjectGetList(HashObject r) { return new JsonRootObjectGetList(r); } }
    public class BillStatusResponseModel : PhoneReply { private BillStatusResponseModel(HashObject r) : base(r) { } public static implicit operator BillStatusResponseModel(HashObject r) { return new BillStatusResponseModel(r); } }
    public class JGetStoreDeliveryApplyOfBillList : PhoneReply { private JGetStoreDeliveryApplyOfBillList(HashObject r) : base(r) { } public static implicit operator JGetStoreDeliveryApplyOfBillList(HashObject r) { return new JGetStoreDeliveryApplyOfBillList(r); } }
    public class JGetStoreDeliveryApplyOfBillHead : PhoneReply { private JGetStoreDeliveryApplyOfBillHead(HashObject r) : base(r) { } public static implicit operator JGetStoreDeliveryApplyOfBillHead(HashObject r) { return new JGetStoreDeliveryApplyOfBillHead(r); } }
    public class JGetStoreDeliveryApplyOfBillBody : PhoneReply { private JGetStoreDeliveryApplyOfBillBody(HashObject r) : base(r) { } public static implicit operator JGetStoreDeliveryApplyOfBillBody(HashObject r) { return new JGetStoreDeliveryApplyOfBillBody(r); } }
    public class JGetStoreDeliveryOfBillHead : PhoneReply { private JGetStoreDeliveryOfBillHead(HashObject r) : base(r) { } public static implicit operator JGetStoreDeliveryOfBillHead(HashObject r) { return new JGetStoreDeliveryOfBillHead(r); } }
    public class JGetStoreDeliveryOfBillBody : PhoneReply { private JGetStoreDeliveryOfBillBody(HashObject r) : base(r) { } public static implicit operator JGetStoreDeliveryOfBillBody(HashObject r) { return new JGetStoreDeliveryOfBillBody(r); } }
    public class JGetSubmitStoreDeliveryBillCheck : PhoneReply { private JGetSubmitStoreDeliveryBillCheck(HashObject r) : base(r) { } public static implicit operator JGetSubmitStoreDeliveryBillCheck(HashObject r) { return new JGetSubmitStoreDeliveryBillCheck(r); } }
    public class GetPTypeStockCostPriceModel : PhoneReply { private GetPTypeStockCostPriceModel(HashObject r) : base(r) { } public static implicit operator GetPTypeStockCostPriceModel(HashObject r) { return new GetPTypeStockCostPriceModel(r); } }
    public class EditBillSummaryByAccountBillModel : PhoneReply { private EditBillSummaryByAccountBillModel(HashObject r) : base(r) { } public static implicit operator EditBillSummaryByAccountBillModel(HashObject r) { return new EditBillSummaryByAccountBillModel(r); } }
    public class EditBillAccessoryByAccountBillModel : PhoneReply { private EditBillAccessoryByAccountBillModel(HashObject r) : base(r) { } public static implicit operator EditBillAccessoryByAccountBillModel(HashObject r) { return new EditBillAccessoryByAccountBillModel(r); } }
    public class DeleteBillAccessoryByAccountBillModel : PhoneReply { private DeleteBillAccessoryByAccountBillModel(HashObject r) : base(r) { } public static implicit operator DeleteBillAccessoryByAccountBillModel(HashObject r) { return new DeleteBillAccessoryByAccountBillModel(r); } }
    public class GetDistributionAgreementBillListModel : PhoneReply { private GetDistributionAgreementBillListModel(HashObject r) : base(r) { } public static implicit operator GetDistributionAgreementBillListModel(HashObject r) { return new GetDistributionAgreementBillListModel(r); } }
    public class GetDistributionAgreementBillBodyModel : PhoneReply { private GetDistributionAgreementBillBodyModel(HashObject r) : base(r) { } public static implicit operator GetDistributionAgreementBillBodyModel(HashObject r) { return new GetDistributionAgreementBillBodyModel(r); } }
    public class GetPTypeDistributionAgreementPriceModel : PhoneReply { private GetPTypeDistributionAgreementPriceModel(HashObject r) : base(r) { } public static implicit operator GetPTypeDistributionAgreementPriceModel(HashObject r) { return new GetPTypeDistributionAgreementPriceModel(r); } }
    public class GetStockCheckStatusModel : PhoneReply { private GetStockCheckStatusModel(HashObject r) : base(r) { } public static implicit operator GetStockCheckStatusModel(HashObject r) { return new GetStockCheckStatusModel(r); } }
    public class SubmitStockCheckNewCheckModel : PhoneReply { private SubmitStockCheckNewCheckModel(HashObject r) : base(r) { } public static implicit operator SubmitStockCheckNewCheckModel(HashObject r) { return new SubmitStockCheckNewCheckModel(r); } }
    public class GetGoodsNumberResponse : PhoneReply { private GetGoodsNumberResponse(HashObject r) : base(r) { } public static implicit operator GetGoodsNumberResponse(HashObject r) { return new GetGoodsNumberResponse(r); } }
    public class BillPTypeCheckGoodsNumberModel : PhoneReply { private BillPTypeCheckGoodsNumberModel(HashObject r) : base(r) { } public static implicit operator BillPTypeCheckGoodsNumberModel(HashObject r) { return new BillPTypeCheckGoodsNumberModel(r); } }
    public class GetUserDispatchAccountReportRootObject : PhoneReply { private GetUserDispatchAccountReportRootObject(HashObject r) : base(r) { } public static implicit operator GetUserDispatchAccountReportRootObject(HashObject r) { return new GetUserDispatchAccountReportRootObject(r); } }
    public class GetUserDispatchAccountDetailReportRootObject : PhoneReply { private GetUserDispatchAccountDetailReportRootObject(HashObject r) : base(r) { } public static implicit operator GetUserDispatchAccountDetailReportRootObject(HashObject r) { return new GetUserDispatchAccountDetailReportRootObject(r); } }
}
