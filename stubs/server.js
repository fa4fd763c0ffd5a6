// Stand-in for the two services RenlaLin talks to, in one process on the port that
// src/Properties/Resources.resx names: the master service's tenant client login and the tenant
// service's socket.io endpoint.
const crypto = require('crypto');
const http = require('http');
const { Server } = require('socket.io');

const port = 3030;

// login -> password and the tenant client it logs in
const accounts = {
    demo: { password: 'demo', tenantClientId: 'tenant-client-1' }
};

// tenant access token id -> tenant client id, for every login since the start
const tenantAccessTokens = new Map();

function accessToken(userId) {
    return { id: crypto.randomUUID(), ttl: 1209600, created: new Date().toISOString(), userId: userId };
}

function sendJson(res, statusCode, body) {
    res.writeHead(statusCode, { 'Content-Type': 'application/json' });
    res.end(JSON.stringify(body));
}

function sendError(res, statusCode, name, message) {
    sendJson(res, statusCode, { error: { statusCode: statusCode, name: name, message: message } });
}

const server = http.createServer((req, res) => {
    if (req.method !== 'POST' || req.url !== '/api/tenantClients/loginTenantClient') {
        return sendError(res, 404, 'NotFoundError', 'Unknown path ' + req.url);
    }
    let body = '';
    req.on('data', (chunk) => body += chunk);
    req.on('end', () => {
        let credentials = {};
        try {
            credentials = JSON.parse(body);
        } catch (e) {
            // A body that is not JSON names no account.
        }
        const account = accounts[credentials.login];
        if (!account || account.password !== credentials.password) {
            return sendError(res, 401, 'UnauthorizedError', 'Wrong login or password');
        }
        const tenantAccessToken = accessToken(account.tenantClientId);
        tenantAccessTokens.set(tenantAccessToken.id, account.tenantClientId);
        sendJson(res, 200, {
            tenantClientId: account.tenantClientId,
            realm: 'tenant',
            masterAccessToken: accessToken(account.tenantClientId),
            tenantAccessToken: tenantAccessToken,
            testMode: true
        });
    });
});

const io = new Server(server, { path: '/ws/', transports: ['websocket'] });

io.use((socket, next) => {
    const auth = socket.handshake.auth || {};
    if (!auth.tenantClientId || !auth.tenantAccessTokenId) {
        return next(new Error('The handshake carries no tenantClientId and tenantAccessTokenId'));
    }
    if (tenantAccessTokens.get(auth.tenantAccessTokenId) !== auth.tenantClientId) {
        return next(new Error('No login issued this tenantClientId and tenantAccessTokenId'));
    }
    next();
});

// An event that asks for an acknowledgement gets its data back in it; any other comes back
// under its own name.
io.on('connection', (socket) => {
    socket.onAny((eventName, ...data) => {
        if (typeof data[data.length - 1] === 'function') {
            const ack = data.pop();
            ack(...data);
        } else {
            socket.emit(eventName, ...data);
        }
    });
});

server.listen(port, '127.0.0.1', () => {
    console.log('Stand-in server listening on http://localhost:' + port);
});
